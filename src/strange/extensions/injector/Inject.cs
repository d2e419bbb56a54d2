using System;
using System.Linq;
using strange.extensions.mediation.api;

namespace strange.extensions.injector
{
    /// <summary>
    /// Only properties may carry this, so injected members must be properties, not fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class Inject : Attribute
    {
        /// <summary>
        /// Specifies dependency injection via the attribute.
        /// 
        /// Example:
        /// [Inject]
        /// [Inject("instance")]
        /// </summary>
        public Inject()
        {
        }

        /// <summary>
        /// Specifies a named (multiple) binding to be injected
        /// 
        /// Example:
        /// [Inject(typeDef.CONTINUE_BUTTON_VIEW)] //This case uses an enum from your code
        /// </summary>
        public Inject(Object n)
        {
            // name stays null for the parameterless form, meaning an unnamed binding.
            name = n;
        }

        public Object name { get; set; }
    }
}
