// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto.IUniqueValueRenderer / UniqueValueRendererClass): a symbol
// per value of a field (values compared as text), the default symbol for the rest.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    [ComImport, Guid("C6D9D7D3-2D5C-11D2-9F1E-00C04F8ED1D7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUniqueValueRenderer
    {
        int FieldCount { get; set; }
        string get_Field(int index);
        void set_Field(int index, string Field);
        ISymbol DefaultSymbol { get; set; }
        bool UseDefaultSymbol { get; set; }
        string DefaultLabel { get; set; }
        void AddValue(string Value, string Heading, ISymbol Symbol);
        void RemoveValue(string Value);
        int ValueCount { get; }
        string get_Value(int index);
        ISymbol get_Symbol(string Value);
        void set_Symbol(string Value, ISymbol Symbol);
        string get_Label(string Value);
        void set_Label(string Value, string Label);
        string ColorScheme { get; set; }
        bool get_FieldType(int index);
        void set_FieldType(int index, bool isString);
    }

    public class UniqueValueRendererClass : IUniqueValueRenderer, IFeatureRenderer, UniqueValueRenderer
    {
        private string[] m_fields = new string[0];
        private readonly List<string> m_values = new List<string>();
        private readonly Dictionary<string, ISymbol> m_symbols = new Dictionary<string, ISymbol>();

        public int FieldCount
        {
            get { return m_fields.Length; }
            set { Array.Resize(ref m_fields, value); }
        }

        public string get_Field(int index) { return m_fields[index]; }
        public void set_Field(int index, string Field) { m_fields[index] = Field; }
        public ISymbol DefaultSymbol { get; set; }
        public bool UseDefaultSymbol { get; set; }
        public string DefaultLabel { get; set; }

        /// <summary>
        /// Heading is ignored in this stub and no heading can be read back; ArcGIS keeps it as the
        /// value's legend heading.
        /// </summary>
        public void AddValue(string Value, string Heading, ISymbol Symbol)
        {
            if (!m_symbols.ContainsKey(Value))
                m_values.Add(Value);
            m_symbols[Value] = Symbol;
        }

        /// <summary>Takes a value out, with its symbol and label.</summary>
        public void RemoveValue(string Value)
        {
            m_values.Remove(Value);
            m_symbols.Remove(Value);
            m_labels.Remove(Value);
        }

        public int ValueCount { get { return m_values.Count; } }

        private readonly Dictionary<string, string> m_labels = new Dictionary<string, string>();
        private readonly Dictionary<int, bool> m_fieldIsString = new Dictionary<int, bool>();

        /// <summary>Sets the symbol of a value, adding the value when it is new.</summary>
        public void set_Symbol(string Value, ISymbol Symbol) { AddValue(Value, null, Symbol); }
        /// <summary>The label of a value: the value itself until a label is set.</summary>
        public string get_Label(string Value) { string l; return Value != null && m_labels.TryGetValue(Value, out l) ? l : Value; }
        public void set_Label(string Value, string Label) { m_labels[Value] = Label; }
        public string ColorScheme { get; set; }
        /// <summary>Whether a field's values are text (true unless set).</summary>
        public bool get_FieldType(int index) { bool b; return !m_fieldIsString.TryGetValue(index, out b) || b; }
        public void set_FieldType(int index, bool isString) { m_fieldIsString[index] = isString; }
        public string get_Value(int index) { return m_values[index]; }

        public ISymbol get_Symbol(string Value)
        {
            ISymbol s;
            return Value != null && m_symbols.TryGetValue(Value, out s) ? s : null;
        }

        /// <summary>The symbol of the feature's value (the fields' texts joined by "|" when there are several).</summary>
        public ISymbol get_SymbolByFeature(IFeature Feature)
        {
            List<string> parts = new List<string>();
            foreach (string f in m_fields)
            {
                int i = f == null ? -1 : Feature.Fields.FindField(f);
                object v = i < 0 ? null : Feature.get_Value(i);
                parts.Add(v == null || v is DBNull ? "" : v.ToString());
            }
            ISymbol s = get_Symbol(string.Join("|", parts));
            return s ?? (UseDefaultSymbol ? DefaultSymbol : null);
        }

        public bool CanRender(IFeatureClass featClass, IDisplay Display)
        {
            return featClass != null;
        }
    }
}
