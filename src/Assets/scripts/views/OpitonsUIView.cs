using strange.extensions.mediation.impl;
namespace Assets.scripts.views
{
    /// <summary>
    /// The options screen; it only shows the controls.
    /// </summary>
    public class OpitonsUIView : View
    {
    }
}
