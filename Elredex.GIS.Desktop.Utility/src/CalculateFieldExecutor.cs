/*
 * Computes a new value for one field in every row of a table. The expression text is normalised
 * when it is assigned; then, for each row, bracketed field names are replaced by that row's
 * values, and the resulting text is evaluated and written back. Table must hold an ITable and
 * Field an IField before Execute is called, because both are cast and read before the try block.
 */
using System;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Elredex.GIS.Desktop.Utility
{
    public class CalculateFieldExecutor
    {
        #region 成员变量

        private object m_table;         //字段所属表
        private object m_field;   //计算对象字段
        private string m_expression;    //表达式

        #endregion  

        #region 属性定义

        public object Table
        {
            get
            {
                return m_table;
            }
            set
            {
                m_table = value;
            }
        }

        public object Field
        {
            get
            {
                return m_field;
            }
            set
            {
                m_field = value;
            }
        }

        public string Expression
        {
            get
            {
                return m_expression;
            }
            set
            {
                // Uppercases every character between '[' and ']' so that field references match
                // the uppercased names GetExpressionForCalc searches for. For example, " [Area] *
                // 2 " becomes "[AREA] * 2". Text outside brackets keeps its case, and an unclosed
                // '[' uppercases everything after it. A null value stores an empty string.
                if (value != null)
                {
                    StringBuilder sb = new StringBuilder();
                    bool startFlag = false;
                    char[] chs = value.Trim().ToCharArray();
                    for (int i = 0; i < chs.Length; i++)
                    {
                        if (chs[i] == '[')
                        {
                            startFlag = true;
                            sb.Append("[");
                        }
                        else if (chs[i] == ']')
                        {
                            startFlag = false;
                            sb.Append("]");
                        }
                        else
                        {
                            if (startFlag)
                                sb.Append(chs[i].ToString().ToUpper());
                            else
                                sb.Append(chs[i].ToString());
                        }
                    }

                    m_expression = sb.ToString();
                }
                else
                    m_expression = "";
            }
        }

        #endregion 

        /// <summary>
        /// 执行字段计算
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            ITable pTable = m_table as ITable;
            IField pField = m_field as IField;
            string fieldName = pField.Name;
            // A null filter visits all rows, and each row is written back with Store as the loop
            // reaches it.
            ICursor pCursor = pTable.Search(null, false);
            try
            {
                IRow pFeature = pCursor.NextRow();
                while (pFeature != null)
                {
                    // The first row whose expression sets Exception ends the run with false; rows
                    // stored before it keep their new values.
                    ExpressionCalc expression = new ExpressionCalc();
                    object value = expression.CalculateExpression(GetExpressionForCalc(pFeature));
                    if (expression.Exception == null)
                    {
                        FeatureHelper.SetFieldValue(pFeature, fieldName, value);
                        pFeature.Store();
                    }
                    else
                    {
                        return false;
                    }
                    pFeature = pCursor.NextRow();
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on every exit, including the early false returns and exceptions caught
                // inside the try, so the cursor is always released.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
            }


        }

        /// <summary>
        /// 得到用于计算的表达式
        /// </summary>
        /// <param name="pFea"></param>
        /// <returns></returns>
        private string GetExpressionForCalc(IRow pFea)
        {
            ITable pTable = m_table as ITable;
            StringBuilder script = new StringBuilder(m_expression);
            IFields pFlds = pTable.Fields;
            int fieldCount = pFlds.FieldCount;
            for (int i = 0; i < fieldCount; i++)
            {
                IField pFld = pFlds.get_Field(i);
                // Field references are matched by the uppercased name in brackets, and every
                // occurrence of a matched reference is replaced with the current row's value as
                // text.
                string fieldValueString = string.Format("[{0}]", pFld.Name.ToUpper());
                if(script.ToString().Contains(fieldValueString) )
                {
                    string value = pFea.get_Value(i).ToString();
                    // String and date values are wrapped in double quotes, and any inner double
                    // quote is escaped with a backslash, so ab"c becomes "ab\"c". Values of other
                    // types are inserted bare.
                    if (pFld.Type == esriFieldType.esriFieldTypeString || pFld.Type == esriFieldType.esriFieldTypeDate)
                        value = "\"" + value.Replace("\"", "\\\"") + "\"";
                    script.Replace(fieldValueString, value);
                }
            }
            return script.ToString();
        }
    }

}
