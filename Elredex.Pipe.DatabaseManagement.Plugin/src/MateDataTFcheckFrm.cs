/*
 * Shows one metadata record for a map sheet in a form and, unless the form is opened only for
 * viewing, writes the edits back. The caller sets DATAROW and CommandType before the form loads.
 * The Load handler copies each column of the row into its control, and locks every control when
 * CommandType is "详细". In editing mode the OK button runs the form validators and sends one UPDATE
 * statement for the METADATA table. It then copies the same values into the in-memory DataRow, so
 * the caller's table matches the database without a reload.
 */
using System;
using System.Globalization;
using ZenroZo.Utility;
using System.Windows.Forms;
using System.Data;
using ZenroZo.DataExp;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using Elredex.GIS.Desktop.Framework;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraEditors;
using Elredex.Framework.Win;
using Elredex.Pipe.BaseBusiness;




namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class MateDataTFcheckFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Row being shown and edited; it is shared with the caller, so the write-back after saving
        /// changes the caller's own table row.
        /// </summary>
        DataRow m_DataRow = null;
        /// <summary>
        /// Must be set before the form is shown, because the Load handler indexes this row straight
        /// away and a null row throws there.
        /// </summary>
        public DataRow DATAROW
        {
            get { return m_DataRow; }
            set { m_DataRow = value; }
        }

        /// <summary>
        /// Mode string compared against "详细" in Load and in the button handler; any other value,
        /// including the empty default, means editing.
        /// </summary>
        string m_CommandType = "";
        public string CommandType
        {
            get { return m_CommandType; }
            set { m_CommandType = value; }
        }

        public MateDataTFcheckFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The combo items are added before the fields are filled, so a stored MeasureType that
        /// matches one of the two entries appears as that entry. Each column is read with
        /// ToString(), so a DBNull value shows as an empty box rather than failing.
        /// </summary>
        private void MateDataTFcheckFrm_Load(object sender, EventArgs e)
        {
            initCombo();

           

            this.textTkname.Text = m_DataRow["Tkname"].ToString();
            this.textMpname.Text = m_DataRow["Mpname"].ToString();
            this.textSecret.Text = m_DataRow["Secret"].ToString();
            this.textWSCoorx.Text = m_DataRow["WSCoorx"].ToString();
            this.textWSCoory.Text = m_DataRow["WSCoory"].ToString();
            this.textWNCoorx.Text = m_DataRow["WNCoorx"].ToString();
            this.textWNCoory.Text = m_DataRow["WNCoory"].ToString();
            this.textESCoorx.Text = m_DataRow["ESCoorx"].ToString();
            this.textESCoory.Text = m_DataRow["ESCoory"].ToString();
            this.textENCoorx.Text = m_DataRow["ENCoorx"].ToString();
            this.textENCoory.Text = m_DataRow["ENCoory"].ToString();
            this.textNwmap.Text = m_DataRow["Nwmap"].ToString(); ;
            this.textNmap.Text = m_DataRow["Nmap"].ToString();
            this.textNemap.Text = m_DataRow["Nemap"].ToString();
            this.textWmap.Text = m_DataRow["Wmap"].ToString();
            this.textEmap.Text = m_DataRow["Emap"].ToString();
            this.textSwmap.Text =m_DataRow["Swmap"].ToString();
            this.textSmap.Text = m_DataRow["Smap"].ToString();
            this.textSemap.Text = m_DataRow["Semap"].ToString();
            this.textXSize.Text = m_DataRow["XSize"].ToString();
            this.textYSize.Text = m_DataRow["YSize"].ToString();
            this.textTunit.Text = m_DataRow["Tunit"].ToString();
            this.textECode.Text = m_DataRow["ECode"].ToString();
            this.textMeasurezone.Text = m_DataRow["Measurezone"].ToString();
            this.comboMeasureType.Text = m_DataRow["MeasureType"].ToString();
            this.textPipetypeNum.Text = m_DataRow["PipetypeNum"].ToString();
            this.textPipeName.Text = m_DataRow["PipeName"].ToString();
            this.textMeasureArea.Text = m_DataRow["MeasureArea"].ToString();
            this.dateMeasureStartTime.Text = m_DataRow["MeasureStartTime"].ToString(); ;
            this.dateMeasureEndTime.Text = m_DataRow["MeasureEndTime"].ToString();
            this.dateMeasuredate.Text = m_DataRow["Measuredate"].ToString();
            this.dateSurDate.Text = m_DataRow["SurDate"].ToString();
            this.textMethod.Text = m_DataRow["Method"].ToString();
            this.textCoord.Text = m_DataRow["Coord"].ToString();
            this.textElev.Text = m_DataRow["Elev"].ToString();
            this.textPosPrec.Text = m_DataRow["PosPrec"].ToString();
            this.textHeightPrec.Text = m_DataRow["HeightPrec"].ToString();
            this.textQualityValuator.Text = m_DataRow["QualityValuator"].ToString();
            this.textQualityEva.Text = m_DataRow["QualityEva"].ToString();
            this.textMetaVersion.Text = m_DataRow["MetaVersion"].ToString();
            this.textScale.Text = m_DataRow["Scale"].ToString();
            this.textExplorer.Text = m_DataRow["Explorer"].ToString();
            this.textMeasor.Text = m_DataRow["Measor"].ToString();
            this.textMapper.Text = m_DataRow["Mapper"].ToString();
            this.textSuryor.Text = m_DataRow["Suryor"].ToString();
            this.textUpdator.Text = m_DataRow["Updator"].ToString();
            this.textAnno.Text = m_DataRow["Anno"].ToString();
           


            // In view mode every input is disabled one by one, so a control added to the form must
            // also be added here to stay read-only.
            if (m_CommandType == "详细")
            {
                this.textTkname.Enabled = false;
                this.textMpname.Enabled = false;
                this.textSecret.Enabled = false;
                this.textWSCoorx.Enabled = false;
                this.textWSCoory.Enabled = false;
                this.textWNCoorx.Enabled = false;
                this.textWNCoory.Enabled = false;
                this.textESCoorx.Enabled = false;
                this.textESCoory.Enabled = false;
                this.textENCoorx.Enabled = false;
                this.textENCoory.Enabled = false;
                this.textNwmap.Enabled = false;
                this.textNmap.Enabled = false;
                this.textNemap.Enabled = false;
                this.textWmap.Enabled = false;
                this.textEmap.Enabled = false;
                this.textSwmap.Enabled = false;
                this.textSmap.Enabled = false;
                this.textSemap.Enabled = false;
                this.textXSize.Enabled = false;
                this.textYSize.Enabled = false;
                this.textTunit.Enabled = false;
                this.textECode.Enabled = false;
                this.textMeasurezone.Enabled = false;
                this.comboMeasureType.Enabled = false;
                this.textPipetypeNum.Enabled = false;
                this.textPipeName.Enabled = false;
                this.textMeasureArea.Enabled = false;
                this.dateMeasureStartTime.Enabled = false;
                this.dateMeasureEndTime.Enabled = false;
                this.dateMeasuredate.Enabled = false;
                this.dateSurDate.Enabled = false;
                this.textMethod.Enabled = false;
                this.textCoord.Enabled = false;
                this.textElev.Enabled = false;
                this.textPosPrec.Enabled = false;
                this.textHeightPrec.Enabled = false;
                this.textQualityValuator.Enabled = false;
                this.textQualityEva.Enabled = false;
                this.textMetaVersion.Enabled = false;
                this.textScale.Enabled = false;
                this.textExplorer.Enabled = false;
                this.textMeasor.Enabled = false;
                this.textMapper.Enabled = false;
                this.textSuryor.Enabled = false;
                this.textUpdator.Enabled = false;
                this.textAnno.Enabled = false;
            }
        }



        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // In view mode the button only closes the form; there is no validation and no write.
            if (m_CommandType == "详细")
            {
                this.Close();
            }
            else
            {

                // Validation runs over the whole form; on failure the handler returns with the
                // form still open and nothing written.
                if (!ValidationHelper.PassCheck(this))
                    return; 
                string sql;
                // Every text value goes through SqlText and is placed inside single quotes,
                // numeric fields included, while dates go through SqlDate unquoted. The WHERE
                // clause uses the Tkname still held in the row, not the edited box, so renaming a
                // sheet updates the record under its old number. The row is written only after
                // this string is built, and that order must be kept.
                sql = "update METADATA set " +
                      " Tkname='" + SqlText(this.textTkname.Text.ToString()) +
                       "',Mpname='" + SqlText(this.textMpname.Text.ToString()) +
                       "',Secret='" + SqlText(this.textSecret.Text.ToString()) +

                       "',WSCoorx='" + SqlText(this.textWSCoorx.Text.ToString()) +
                       "',WSCoory='" + SqlText(this.textWSCoory.Text.ToString()) +
                       "',WNCoorx='" + SqlText(this.textWNCoorx.Text.ToString()) +
                       "',WNCoory='" + SqlText(this.textWNCoory.Text.ToString()) +

                       "',ESCoorx='" + SqlText(this.textESCoorx.Text.ToString()) +
                       "',ESCoory='" + SqlText(this.textESCoory.Text.ToString()) +
                       "',ENCoorx='" + SqlText(this.textENCoorx.Text.ToString()) +
                       "',ENCoory='" + SqlText(this.textENCoory.Text.ToString()) +
                       "',Nwmap='" + SqlText(this.textNwmap.Text.ToString()) +
                       "',Nmap='" + SqlText(this.textNmap.Text.ToString()) +

                       "',Nemap='" + SqlText(this.textNemap.Text.ToString()) +
                       "',Wmap='" + SqlText(this.textWmap.Text.ToString()) +
                       "',Emap='" + SqlText(this.textEmap.Text.ToString()) +
                       "',Swmap='" + SqlText(this.textSwmap.Text.ToString()) +
                       "',Smap='" + SqlText(this.textSmap.Text.ToString()) +
                       "',Semap='" + SqlText(this.textSemap.Text.ToString()) +
                       "',XSize ='" + SqlText(this.textXSize.Text.ToString()) +

                       "',YSize ='" + SqlText(this.textYSize.Text.ToString()) +
                       "',Tunit ='" + SqlText(this.textTunit.Text.ToString()) +
                       "',ECode ='" + SqlText(this.textECode.Text.ToString()) +
                       "',Measurezone ='" + SqlText(this.textMeasurezone.Text.ToString()) +
                       "',MeasureType ='" + SqlText(this.comboMeasureType.Text.ToString()) +
                       "',PipetypeNum ='" + SqlText(this.textPipetypeNum.Text.ToString()) +
                       "',PipeName ='" + SqlText(this.textPipeName.Text.ToString()) +

                        "',MeasureArea ='" + SqlText(this.textMeasureArea.Text.ToString()) +
                        "',MeasureStartTime = " + SqlDate(dateMeasureStartTime.DateTime) +
                        ",MeasureEndTime = " + SqlDate(dateMeasureEndTime.DateTime) +
                        ",Measuredate = " + SqlDate(dateMeasuredate.DateTime) +
                        ",SurDate = " + SqlDate(dateSurDate.DateTime) +
                        ",Method ='" + SqlText(this.textMethod.Text.ToString()) +
                        "',Coord ='" + SqlText(this.textCoord.Text.ToString()) +
                        "',Elev ='" + SqlText(this.textElev.Text.ToString()) +
                        "',PosPrec ='" + SqlText(this.textPosPrec.Text.ToString()) +
                        "',HeightPrec ='" + SqlText(this.textHeightPrec.Text.ToString()) +
                        "',QualityValuator ='" + SqlText(this.textQualityValuator.Text.ToString()) +
                        "',QualityEva ='" + SqlText(this.textQualityEva.Text.ToString()) +

                        "',MetaVersion ='" + SqlText(this.textMetaVersion.Text.ToString()) +
                        "',Scale ='" + SqlText(this.textScale.Text.ToString()) +
                        "',Explorer ='" + SqlText(this.textExplorer.Text.ToString()) +
                        "',Measor ='" + SqlText(this.textMeasor.Text.ToString()) +
                        "',Mapper ='" + SqlText(this.textMapper.Text.ToString()) +
                        "',Suryor ='" + SqlText(this.textSuryor.Text.ToString()) +
                        "',Updator ='" + SqlText(this.textUpdator.Text.ToString()) +
                        "',Anno ='" + SqlText(this.textAnno.Text.ToString()) +


                      "' where Tkname='" + SqlText(m_DataRow["Tkname"].ToString()) + "'";

                // The statement runs before the DataRow is touched, so if ExecuteSql throws, the
                // in-memory row keeps its old values and DialogResult is never set.
                DbUtil.GetInstance.ExecuteSql(sql);

                m_DataRow["Tkname"] = this.textTkname.Text.ToString();
                m_DataRow["Mapper"] = this.textMapper.Text.ToString();

                m_DataRow["Secret"] = this.textSecret.Text.ToString();

                // Numeric and date columns go through CL, so a blank box becomes DBNull instead of
                // an empty string in a typed column. Plain text columns are copied as typed,
                // without trimming.
                m_DataRow["WSCoorx"] = CL(m_DataRow["WSCoorx"],this.textWSCoorx.Text.ToString().Trim());
                m_DataRow["WSCoory"] = CL(m_DataRow["WSCoory"], this.textWSCoory.Text.ToString().Trim());
                m_DataRow["WNCoorx"] = CL(m_DataRow["WNCoorx"],this.textWNCoorx.Text.ToString().Trim());
                m_DataRow["WNCoory"] = CL(m_DataRow["WNCoory"],this.textWNCoory.Text.ToString().Trim());

                m_DataRow["ESCoorx"] = CL(m_DataRow["ESCoorx"],this.textESCoorx.Text.ToString().Trim());
                m_DataRow["ESCoory"] = CL(m_DataRow["ESCoory"], this.textESCoory.Text.ToString().Trim());
                m_DataRow["ENCoorx"] = CL(m_DataRow["ENCoorx"],this.textENCoorx.Text.ToString().Trim());
                m_DataRow["ENCoory"] = CL(m_DataRow["ENCoory"],this.textENCoory.Text.ToString().Trim());

                m_DataRow["Nwmap"] =this.textNwmap.Text.ToString();
                m_DataRow["Nmap"] = this.textNmap.Text.ToString();
                m_DataRow["Nemap"] = this.textNemap.Text.ToString();
                m_DataRow["Wmap"] = this.textWmap.Text.ToString();

                m_DataRow["Emap"] = this.textEmap.Text.ToString();
                m_DataRow["Swmap"] = this.textSwmap.Text.ToString();
                m_DataRow["Smap"] = this.textSmap.Text.ToString();
                m_DataRow["Semap"] = this.textSemap.Text.ToString();

                m_DataRow["XSize"] = CL(m_DataRow["XSize"],this.textXSize.Text.ToString().Trim());
                m_DataRow["YSize"] = CL(m_DataRow["YSize"],this.textYSize.Text.ToString().Trim());
                m_DataRow["Tunit"] = this.textTunit.Text.ToString();
                m_DataRow["ECode"] = this.textECode.Text.ToString();

                m_DataRow["Measurezone"] = this.textMeasurezone.Text.ToString();
                m_DataRow["MeasureType"] = this.comboMeasureType.Text.ToString();
                m_DataRow["PipetypeNum"] = CL(m_DataRow["PipetypeNum"],this.textPipetypeNum.Text.ToString().Trim());
                m_DataRow["PipeName"] = this.textPipeName.Text.ToString();
                m_DataRow["MeasureArea"] = CL(m_DataRow["MeasureArea"],this.textMeasureArea.Text.ToString().Trim());

                // Dates are written back as date-only strings in yyyy-MM-dd form, while the
                // database receives the full time through SqlDate.
                m_DataRow["MeasureStartTime"] = CL(m_DataRow["MeasureStartTime"],this.dateMeasureStartTime.DateTime.ToString("yyyy-MM-dd").Trim());
                m_DataRow["MeasureEndTime"] = CL(m_DataRow["MeasureEndTime"], this.dateMeasureEndTime.DateTime.ToString("yyyy-MM-dd").Trim());
                m_DataRow["Measuredate"] = CL(m_DataRow["Measuredate"],this.dateMeasuredate.DateTime.ToString("yyyy-MM-dd").Trim());
                m_DataRow["SurDate"] = CL(m_DataRow["SurDate"],this.dateSurDate.DateTime.ToString("yyyy-MM-dd").Trim());

                m_DataRow["Method"] = this.textMethod.Text.ToString();
                m_DataRow["Coord"] = this.textCoord.Text.ToString();
                m_DataRow["Elev"] = this.textElev.Text.ToString();

                m_DataRow["PosPrec"] = CL(m_DataRow["PosPrec"],this.textPosPrec.Text.ToString().Trim());
                m_DataRow["HeightPrec"] = CL(m_DataRow["HeightPrec"],this.textHeightPrec.Text.ToString().Trim());
                m_DataRow["QualityValuator"] = this.textQualityValuator.Text.ToString();
                m_DataRow["QualityEva"] = this.textQualityEva.Text.ToString();


                m_DataRow["MetaVersion"] = this.textMetaVersion.Text.ToString();
                m_DataRow["Scale"] = this.textScale.Text.ToString();
                m_DataRow["Explorer"] = this.textExplorer.Text.ToString();
                m_DataRow["Measor"] = this.textMeasor.Text.ToString();
                m_DataRow["Mapper"] = this.textMapper.Text.ToString();
                m_DataRow["Suryor"] = this.textSuryor.Text.ToString();
                m_DataRow["Updator"] = this.textUpdator.Text.ToString();
                m_DataRow["Anno"] = this.textAnno.Text.ToString();


                // Setting DialogResult closes a form opened with ShowDialog and returns OK to the
                // caller, which marks that the database and the row were both updated.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Supplies the only two choices for the survey type; the editor's text box is disabled in
        /// the designer, so the value is picked from this list.
        /// </summary>
        void initCombo()
        {

            this.comboMeasureType.Properties.Items.Add("综合管线普查");
            this.comboMeasureType.Properties.Items.Add("专业管线普查");

        }

        /// <summary>
        /// Turns a box's text into a value for a DataRow column. Text that is not blank after
        /// trimming is stored trimmed, so "  12.5 " becomes "12.5". Empty or all-space text becomes
        /// DBNull.Value. The incoming value dr is never read; it is only overwritten and returned.
        /// </summary>
        private object CL(object dr,string s)
        {
            if (s.Trim() != "")
            {
                dr = s.Trim();
            }
            else
            {
                dr = DBNull.Value;
            }

            return dr;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal: O'Brien
        /// becomes O''Brien. A null input gives an empty string, which is then quoted as ''.
        /// </summary>
        private string SqlText(string s)
        {
            if (s == null)
                return "";
            return s.Replace("'", "''");
        }

        /// <summary>
        /// Builds the SQL date value for an editor's date. An empty editor gives NULL.
        /// </summary>
        private string SqlDate(DateTime d)
        {
            // DateTime.MinValue stands for an empty editor and is sent as a bare NULL, not a
            // quoted string.
            if (d == DateTime.MinValue)
                return "NULL";
            // The invariant culture keeps the digits and separators fixed whatever the user's
            // regional settings are. The second argument to to_date is the matching database
            // format, with hh24 for the 24-hour HH used here.
            return "to_date('" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "','yyyy-MM-dd hh24:mi:ss')";
        }
    }
}
