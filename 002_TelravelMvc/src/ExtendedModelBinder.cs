/*
 * Binds array and enum properties by passing the raw posted string to Conversion.AsValue, and
 * leaves every other property type to DefaultModelBinder.
 */
using System;
using System.ComponentModel;
using System.Web.Mvc;
using Telravel.Shared;
namespace Telravel.Mvc
{
	public sealed class ExtendedModelBinder
		: DefaultModelBinder
	{
		protected override object GetPropertyValue(ControllerContext controllerContext, ModelBindingContext bindingContext, PropertyDescriptor propertyDescriptor, IModelBinder propertyBinder)
		{
			Type propertyType = propertyDescriptor.PropertyType;

			if (propertyType.IsArray || propertyType.IsEnum)
			{
				var result = GetCustomConvertedValue(bindingContext, propertyType);

				// A null here, from a missing value or from the conversion, falls back to the
				// default binder instead of binding null.
				if (result != null)
					return result;
			}

			return base.GetPropertyValue(controllerContext, bindingContext, propertyDescriptor, propertyBinder);
		}
		static object GetCustomConvertedValue(ModelBindingContext bindingContext, Type propertyType)
		{
			// ModelName here is the property's full prefixed key.
			var valueResult = bindingContext.ValueProvider.GetValue(bindingContext.ModelName);

			if (valueResult != null && valueResult.AttemptedValue != null)
				return Conversion.AsValue(propertyType, valueResult.AttemptedValue);

			return null;
		}
	}
}
