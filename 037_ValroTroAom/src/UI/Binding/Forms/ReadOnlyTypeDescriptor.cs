using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom.UI.Binding.Forms
{
	/// <summary>
	/// Provide read-only-ness for a type.
	/// </summary>
	/// <remarks>
	/// When forcing read-only-ness on a class hierarchy, almost every
	/// property requires the mechanism to be applied. This class
	/// provides the mechanism and may be specialized in derived types.
	/// </remarks>
	public class ReadOnlyTypeDescriptor : CustomTypeDescriptor
	{
		private object mComponent;

		/// <summary>
		/// The base descriptor comes from the component's own type provider, so its attributes,
		/// converter and events are kept and only property access is changed.
		/// </summary>
		public ReadOnlyTypeDescriptor(object component)
			: base(TypeDescriptor.GetProvider(component).GetTypeDescriptor(component))
		{
			//Force all object contained in the component to be read-only.
			mComponent = component;
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection propCol = base.GetProperties(attributes);
			// The array is trimmed to the number of kept properties. Null or non-browsable
			// properties are skipped.
			PropertyDescriptor[] propArray = new PropertyDescriptor[propCol.Count];
			int count = 0;
			for (int i = 0; i < propArray.Length; i++)
			{
				PropertyDescriptor prop = propCol[i];
				//Only provide read-only state if the object is allowed to be bound and is visible.
				if (prop != null)
				{
					if (prop.IsBrowsable)
					{
						//Check if this property is already read-only.
						if (prop.IsReadOnly)
						{
							propArray[count++] = prop;
						}
						else
						{
							propArray[count++] = new ReadOnlyPropertyDescriptor(prop);
						}
					}
				}
			}

			Array.Resize(ref propArray, count);

			// Passing true makes the returned collection itself read-only.
			return new PropertyDescriptorCollection(propArray, true);
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		private class ReadOnlyPropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor mParent;

			/// <summary>
			/// ReadOnlyAttribute.Yes is merged with the parent's attributes, so views that check
			/// the attribute also show the property as locked.
			/// </summary>
			public ReadOnlyPropertyDescriptor(PropertyDescriptor parent)
				: base(parent, new Attribute[] { ReadOnlyAttribute.Yes })
			{
				this.mParent = parent;
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override Type ComponentType
			{
				get { return mParent.ComponentType; }
			}

			public override object GetValue(object component)
			{
				//Need to get a child object in the parent tree.
				object value = mParent.GetValue(component);
				if (value == null)
				{
					return null;
				}

				//If this is to be bound to a combobox for example, then we don't want to provide
				//read-only objects for the main value base, but we still wish the values to
				//be read-only internally.
				if (value.GetType().Name.ToLower() == "string")
				{
					return value;
				}
				else if (!value.GetType().IsClass)
				{
					return value;
				}

				// Class-typed values are wrapped so that their nested properties are read-only
				// too. Value types are returned as they are.
				return new ReadOnlyTypeDescriptor(value);
			}

			public override bool IsReadOnly
			{
				get { return true; }
			}

			public override Type PropertyType
			{
				get { return mParent.PropertyType; }
			}

			/// <summary>
			/// Reset and write requests are ignored silently instead of throwing.
			/// </summary>
			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return mParent.ShouldSerializeValue(component);
			}
		}
	}
}
