// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.FieldsClass): a list of fields; names found without regard to case.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public class FieldsClass : IFieldsEdit, IClone
    {
        internal readonly List<IField> List = new List<IField>();
        public int FieldCount { get { return List.Count; } }
        public int FieldCount_2 { set { while (List.Count > value) List.RemoveAt(List.Count - 1); while (List.Count < value) List.Add(null); } }
        public IField get_Field(int Index) { return List[Index]; }
        public void set_Field(int Index, IField Field) { List[Index] = Field; }
        public int FindField(string Name)
        {
            if (Name == null) return -1;
            int dot = Name.LastIndexOf('.');
            string bare = dot >= 0 ? Name.Substring(dot + 1) : Name;
            return List.FindIndex(f => f != null && (string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase) || string.Equals(f.Name, bare, StringComparison.OrdinalIgnoreCase)));
        }
        public int FindFieldByAliasName(string Name) { return List.FindIndex(f => f != null && string.Equals(f.AliasName, Name, StringComparison.OrdinalIgnoreCase)); }
        public void AddField(IField Field) { List.Add(Field); }
        public void DeleteField(IField Field) { List.Remove(Field); }
        public void DeleteAllFields() { List.Clear(); }
        public IClone Clone() { var c = new FieldsClass(); c.List.AddRange(List.Select(f => (IField)((FieldClass)f).Clone())); return c; }
        public void Assign(IClone src) { List.Clear(); List.AddRange(((FieldsClass)src).List); }
        public bool IsEqual(IClone other) { var o = other as FieldsClass; return o != null && o.List.Select(f => f.Name).SequenceEqual(List.Select(f => f.Name)); }
        public bool IsIdentical(IClone other) { return ReferenceEquals(this, other); }
    }
}
