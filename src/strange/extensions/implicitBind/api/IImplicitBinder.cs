/*
 * Scans the given namespaces for classes that carry binding annotations.
 */
namespace strange.extensions.implicitBind.api
{
	public interface IImplicitBinder
	{
		void ScanForAnnotatedClasses (string[] usingNamespaces);
	}
}
