using System;

namespace strange.extensions.injector
{
    /// <summary>
    /// Marks the constructor that the injector uses to create an instance.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple=false, Inherited=true)]
    public class Construct : Attribute
    {
        /// <summary>
        /// AllowMultiple false only stops repeating it on one constructor; it does not limit how
        /// many constructors carry it.
        /// </summary>
        public Construct()
        {
        }
    }

    /// <summary>
    /// Marks a method to be called once the dependencies of an instance are injected.
    /// 
    /// An optional priority may be given to order several such methods within the same class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstruct : Attribute
    {
        /// <summary>
        /// With this constructor priority stays 0. AttributeUsage here takes the defaults: one per
        /// method, inherited.
        /// </summary>
        public PostConstruct()
        {
        }

        public PostConstruct(int p)
        {
            this.priority = p;
        }

        public int priority { get; set; }
    }

    /// <summary>
    /// Marks a method to be called on deconstruction.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple=false, Inherited=true)]
    public class Deconstruct : Attribute
    {
        public Deconstruct()
        {
        }
    }
}
