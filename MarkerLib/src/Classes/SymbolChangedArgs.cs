/*
 * Carries the symbol that an event reports as changed; the constructor sets it, and the Symbol
 * property reads or replaces it.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.Classes
{
    //inherit off EventArgs
    public class SymbolChangedArgs : EventArgs
    {
        private ISymbol m_Symbol;

        public SymbolChangedArgs(ISymbol symbol)
        {
            m_Symbol = symbol;
        }
        public ISymbol Symbol
        {
            get{return m_Symbol;}
            set{m_Symbol = value;}
        }
    }
}
