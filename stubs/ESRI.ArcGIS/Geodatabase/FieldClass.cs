// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.FieldClass): a field of a table.
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public class FieldClass : IFieldEdit, IClone
    {
        string alias;
        public FieldClass() { IsNullable = true; Editable = true; Type = esriFieldType.esriFieldTypeString; }
        public string Name { get; private set; }
        public string AliasName { get { return string.IsNullOrEmpty(alias) ? Name : alias; } }
        public esriFieldType Type { get; private set; }
        public int Length { get; private set; }
        public int Precision { get; private set; }
        public int Scale { get; private set; }
        public bool IsNullable { get; private set; }
        public bool Editable { get; private set; }
        public bool Required { get; private set; }
        public object DefaultValue { get; private set; }
        public IGeometryDef GeometryDef { get; private set; }
        public IDomain Domain { get; private set; }
        public string Name_2 { set { Name = value; } }
        public string AliasName_2 { set { alias = value; } }
        public esriFieldType Type_2
        {
            set
            {
                Type = value;
                if (value == esriFieldType.esriFieldTypeOID) { IsNullable = false; Editable = false; Required = true; }
            }
        }
        public int Length_2 { set { Length = value; } }
        public int Precision_2 { set { Precision = value; } }
        public int Scale_2 { set { Scale = value; } }
        public bool IsNullable_2 { set { IsNullable = value; } }
        public bool Editable_2 { set { Editable = value; } }
        public bool Required_2 { set { Required = value; } }
        public object DefaultValue_2 { set { DefaultValue = value; } }
        public IGeometryDef GeometryDef_2 { set { GeometryDef = value; } }
        public IDomain Domain_2 { set { Domain = value; } }
        public IClone Clone() { return (IClone)MemberwiseClone(); }
        public void Assign(IClone src)
        {
            var f = (FieldClass)src;
            Name = f.Name; alias = f.alias; Type = f.Type; Length = f.Length; Precision = f.Precision; Scale = f.Scale; IsNullable = f.IsNullable;
            Editable = f.Editable; Required = f.Required; DefaultValue = f.DefaultValue; GeometryDef = f.GeometryDef; Domain = f.Domain;
        }
        public bool IsEqual(IClone other) { var f = other as FieldClass; return f != null && f.Name == Name && f.Type == Type; }
        public bool IsIdentical(IClone other) { return ReferenceEquals(this, other); }
    }
}
