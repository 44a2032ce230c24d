/*
 * Lets a property grid expand a value into sub-properties, always describing them with the public
 * properties of DTGDynProperties regardless of the value, context or attribute filter passed in.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Reflection;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    public class DTGDynTypeConverter : System.ComponentModel.TypeConverter 
    {
       public DTGDynTypeConverter() : base()
        {
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
        {
            return true;
        }


        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {

            return TypeDescriptor.GetProperties(typeof(DTGDynProperties));
        }    
    }
}
