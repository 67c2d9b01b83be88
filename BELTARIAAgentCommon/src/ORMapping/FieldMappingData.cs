namespace BELTARIA.Agent.Common.ORMapping 
{
	/// <summary>
	/// Helper class to store two objects together - field value and NullValue
	/// </summary>
	class FieldMappingData
	{
		/// <summary>
		/// Holds a field value together with the marker that stands for NULL. GenerateDbValue
		/// writes the field as NULL when the two are equal.
		/// </summary>
		private object fieldData        = null;
		private object nullValue        = null;

		public object FieldData { get { return fieldData; } set { fieldData = value; } }
		public object NullValue { get { return nullValue; } set { nullValue = value; } }

	    public FieldMappingData(object fieldData, object nullValue)
	    {
	        this.fieldData = fieldData;
	        this.nullValue = nullValue;
	    }
	}
}
