/*
 * Bit flags where AUTOMATIC is zero; combining both manual flags gives 3.
 */
using System;

namespace strange.extensions.context.api
{
	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC = 0x0,
		MANUAL_MAPPING = 0x1,
		MANUAL_LAUNCH = 0x2
	}
}
