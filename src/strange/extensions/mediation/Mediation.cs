using System;
using strange.extensions.mediation.impl;

namespace strange.extensions.mediation
{
    /// <summary>
    /// Names the Mediator type for the View it decorates.
    ///
    /// Example:
    /// [MediatedBy(typeof(MyMediator))]
    /// public class MyView : View
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true, Inherited=true)]
    public class MediatedBy : Attribute
    {
        /// <summary>
        /// AllowMultiple lets a view list several mediators, one attribute each.
        /// </summary>
        public MediatedBy(Type t)
        {
            MediatorType = t;
        }

        public Type MediatorType { get; set; }
    }

    /// <summary>
    /// Names the View type that the decorated Mediator mediates.
    ///
    /// Example:
    /// [Mediates(typeof(MyView))]
    /// public class MyMediator : Mediator
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false, Inherited=true)]
    public class Mediates : Attribute
    {
        /// <summary>
        /// Unlike MediatedBy, only one per mediator class, so a mediator names a single view.
        /// </summary>
        public Mediates(Type t)
        {
            ViewType = t;
        }

        public Type ViewType { get; set; }
    }
}
