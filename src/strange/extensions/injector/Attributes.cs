using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector
{
    /// <summary>
    /// Implements attribute allows the class it decorates to be automatically
    /// bound to the listed interface at application reflection scan point.
    /// 
    /// E.g.
    /// [Implements (typeof(IMyClass))]
    /// 
    /// It can also take a binding scope. Without one the binding is SINGLE_CONTEXT.
    /// 
    /// E.g.
    /// [Implements (typeof(IMyClass), InjectionBindingScope.SINGLE_CONTEXT)]
    /// [Implements (typeof(IMyClass), InjectionBindingScope.CROSS_CONTEXT)]
    /// 
    /// Implements can also take a binding name, binding a named object to an interface.
    /// 
    /// E.g.
    /// [Implements (typeof(WebService), InjectionBindingScope.CROSS_CONTEXT, WebServices.PAYMENT)]
    /// 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class Implements : Attribute
    {
        /// <summary>
        /// Declares no interface, name or scope; the properties keep their defaults of null, null
        /// and the enum's zero value.
        /// </summary>
        public Implements()
        {
        }

        /// <summary>
        /// Binds the decorated class with the given scope
        /// </summary>
        /// <param name="scope">The scope of the binding</param>
        public Implements(InjectionBindingScope scope)
        {
            this.Scope = scope;
        }

        /// <summary>
        /// The usual form. AllowMultiple lets one class carry several of these to bind several
        /// interfaces; Inherited passes them to subclasses.
        /// </summary>
        public Implements(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT)
        {
            this.DefaultInterface = t;
            this.Scope = scope;
        }

        /// <summary>
        /// Binds the decorated class with the given scope under a name
        /// </summary>
        /// <param name="scope">The scope of the binding</param>
        /// <param name="name">The name of the binding to create</param>
        public Implements(InjectionBindingScope scope, object name)
        {
            this.Scope = scope;
            this.Name = name;
        }
        
        /// <summary>
        /// Name is an object so enum members or strings can key a named binding; it stays null in
        /// the unnamed constructors.
        /// </summary>
        public Implements(Type t, InjectionBindingScope scope, object name)
        {
            this.DefaultInterface = t;
            this.Name = name;
            this.Scope = scope;
        }

        public object Name { get; set; }
        public Type DefaultInterface { get; set; }
        public InjectionBindingScope Scope { get; set; }
    }

    /// <summary>
    /// The ImplementedBy attribute names the default implementing type of the interface it decorates.
    /// Example:
    /// [ImplementedBy(typeof(MyClass))]
    /// public interface IMyClass
    /// 
    /// [ImplementedBy(typeof(MyClass), InjectionBindingScope.CROSS_CONTEXT)]
    /// public interface IMyClass
    /// 
    /// Without a declared scope the binding is SINGLE_CONTEXT.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public class ImplementedBy : Attribute
    {
        /// <summary>
        /// Only one per interface, since AllowMultiple is false. Without a scope argument the
        /// binding is SINGLE_CONTEXT.
        /// </summary>
        public ImplementedBy(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT)
        {
            this.DefaultType = t;
            this.Scope = scope;
        }

        public Type DefaultType { get; set; }
        public InjectionBindingScope Scope { get; set; }

    }
}
