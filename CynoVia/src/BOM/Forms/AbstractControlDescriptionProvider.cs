/*
 * Makes TypeDescriptor callers treat TAbstract as TBase. GetReflectionType and CreateInstance swap
 * in TBase whenever TAbstract is asked for. Every other type passes to the provider registered for
 * TAbstract, which the constructor captures as the parent.
 */
using System;
using System.ComponentModel;

namespace CynoVia.BOM.Forms
{
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        public AbstractControlDescriptionProvider()
            : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        { }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
                return typeof(TBase);

            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType,
                                                Type[] argTypes, object[] args)
        {
            if (objectType == typeof(TAbstract))
                objectType = typeof(TBase);
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
