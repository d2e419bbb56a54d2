/*
 * A View that holds only an array of clip name strings.
 */
using System;
using strange.extensions.mediation.impl;

namespace Assets.scripts.views
{
    public class ClipView : View
    {
        public String[] clipNameArr;
    }
}
