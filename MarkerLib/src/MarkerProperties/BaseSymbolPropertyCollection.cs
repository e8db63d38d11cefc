/*
 * Serializable List of BaseSymbolProperty items; it adds nothing beyond an explicit empty
 * constructor.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Display;

namespace MarkerLib.MarkerProperties
{
    [Serializable]
    public class BaseSymbolPropertyCollection : System.Collections.Generic.List<BaseSymbolProperty>
    {
        public BaseSymbolPropertyCollection()
        {

        }
    }
}
