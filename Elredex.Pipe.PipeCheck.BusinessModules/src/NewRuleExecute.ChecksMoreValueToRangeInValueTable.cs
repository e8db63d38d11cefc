/*
 * Runs configured data-quality checks against a pipe survey database over OleDb and records every
 * offending row as a finding. Each check reads its settings from m_Rule (Fields, Parameter,
 * LinkIDs, TypeValue) and the target table from m_TableName. It builds SQL text, executes it on
 * m_PipeConn (the code and value-range tables come from m_SysConn), and walks the reader. Each
 * finding goes through m_RecordSet.Add with the rule, a "Description(Code)" pipe label, start and
 * end numbers, and an error text. The checks share pCmd, pReader, strSql, m_FieldName and the
 * m_StartExpNO/m_EndExpNO/m_ErrInfo fields, so these hold whatever the last check left.
 */
using System.Data.OleDb;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
	public partial class NewRuleExecute
	{
		#region "检查方法"

		/// <summary>
		/// Reports every row whose field value is at or below the rule parameter and not null.
		/// ParseField first resolves m_FieldName and m_FieldType from the rule's field setting. An
		/// unparsable parameter throws FormatException, which ends up in the message box.
		/// </summary>
		private void CheckMoreValue()
		{
			//检查某字段值大于指定值方法
			try
			{
				pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
				// The comparison depends on the resolved .NET type. String fields are cast with
				// int() and compared to the parsed number. Dates are compared as a quoted literal.
				// Anything else is compared numerically; for example, parameter "0.5" gives "F <=
				// 0.5 AND F is not null".
				if (m_FieldType == "System.String")
				{
					strSql = "Select * from " + m_TableName + " where int(" + m_FieldName 
						+ ") <= " + double.Parse(m_Rule.Parameter) + "  AND TRIM(" + m_FieldName + ") is not null";
				}
				else if (m_FieldType == "System.DateTime")
				{
					strSql = "Select * from " + m_TableName + " where " + m_FieldName 
						+ " <= '" + m_Rule.Parameter.Replace("'", "''") + "' AND " + m_FieldName + " is not null";
				}
				else
				{
					strSql = "Select * from " + m_TableName + " where " + m_FieldName 
						+ " <= " + double.Parse(m_Rule.Parameter) + " AND " + m_FieldName + " is not null";
				}
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					m_Value = pReader[m_FieldName].ToString();
					// TypeValue "1" reads point rows and reports one number. "2" reads line rows
					// and reports both end points. Any other value leaves the start and end fields
					// as they were.
					if (m_Rule.TypeValue == "1")
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_EndExpNO = "";
						m_ErrInfo =  m_Value + "  非法";
					}
					else if (m_Rule.TypeValue == "2") //检查线表中的值
					{
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
						m_ErrInfo =  m_Value + "  非法";
					}
					m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Finds multi-way junction points whose connected pipes do not meet at a consistent center
		/// depth. The query joins each qualifying point to every line that starts or ends at it,
		/// ordered by point number, so all rows for one point arrive together. The loop gathers a
		/// point's rows into four parallel lists and judges the group once the next point number
		/// appears.
		/// </summary>
		private void CheckMultiBranchCenterDeepConsistent()
		{
			string strCounts = "";
			string m_Pipepoint = "";
			// These lists are parallel, one entry per line row. points holds the line's start
			// point, deeps holds S_Deep, deeps_e holds E_Deep, and deeps_s holds D_S.
			System.Collections.ArrayList points = new System.Collections.ArrayList();
			System.Collections.ArrayList deeps = new System.Collections.ArrayList();
			System.Collections.ArrayList deeps_s = new System.Collections.ArrayList();
			System.Collections.ArrayList deeps_e = new System.Collections.ArrayList();
			bool ifError = false;
			try
			{
				//检查多通管线支管线点中心高度一致方法
				m_FieldName = "Feature";
				string pipeHeight = "D_S";
				string pipeDeep = "S_Deep";
				string pipeDeep2 = "E_Deep";
				// A point qualifies when the first character of its Feature value is one of these
				// listed characters.
				strCounts = "('三','四','五','六','七','多')";
				strSql = "Select p." + m_Field_ExpNO + ",l." + m_Field_SPoint + ",l." + pipeHeight + ",l." +
				         pipeDeep + ",l." + pipeDeep2 + " from " + m_Pipe.Code + "Point as p," + m_Pipe.Code +
				         "Line as l where left(p." + m_FieldName + ",1) in" + strCounts + " and (l." + m_Field_SPoint +
				         " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = P." + m_Field_ExpNO + ") order by p." +
				         m_Field_ExpNO;
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				bool hasRow = true;
				while (hasRow)
				{
					hasRow = pReader.Read();
					// A null after the last row always differs from the current group key, which
					// forces the final group to be judged. With no rows at all, the empty group is
					// judged harmlessly and the loop breaks.
					m_StartExpNO = hasRow ? pReader[m_Field_ExpNO].ToString() : null;
					// The group is evaluated only when the next point starts; one extra pass after
					// the last row evaluates the final group and then leaves the loop.
					if (m_Pipepoint != m_StartExpNO)
					{
						// Reset per group so that one point's error cannot carry over into the
						// next point's verdict.
						ifError = false;
						// A group of one line has nothing to compare and is skipped. The empty
						// group seen on the first row has Count 0, so the for loop simply runs
						// zero times.
						if (points.Count != 1)
						{
							// Only adjacent pairs are compared; the group is reported when any
							// compared pair differs by more than the rule parameter.
							for (int ii = 1; ii < points.Count; ii ++)
							{
								// The depth taken for a line depends on which end touches the
								// point: S_Deep when the line starts at it, otherwise E_Deep.
								// Center depth is that depth plus D_S / 2000. For example, S_Deep
								// 1.2 with D_S 400 gives 1.4, and E_Deep 1.5 with D_S 200 gives
								// 1.6. The difference of 0.2 exceeds a parameter of 0.1.
								if (points[ii - 1].ToString() == m_Pipepoint && points[ii].ToString() == m_Pipepoint)
								{
									double previousCenterDepth = double.Parse(deeps[ii - 1].ToString()) + double.Parse(deeps_s[ii - 1].ToString()) / 2000;
									double centerDepth = double.Parse(deeps[ii].ToString()) + double.Parse(deeps_s[ii].ToString()) / 2000;
									ifError |= System.Math.Abs(previousCenterDepth - centerDepth) > double.Parse(m_Rule.Parameter);
								}
								else if (points[ii - 1].ToString() == m_Pipepoint && points[ii].ToString() != m_Pipepoint)
								{
									double previousCenterDepth = double.Parse(deeps[ii - 1].ToString()) + double.Parse(deeps_s[ii - 1].ToString()) / 2000;
									double centerDepth = double.Parse(deeps_e[ii].ToString()) + double.Parse(deeps_s[ii].ToString()) / 2000;
									ifError |= System.Math.Abs(previousCenterDepth - centerDepth) > double.Parse(m_Rule.Parameter);
								}
								else if (points[ii - 1].ToString() != m_Pipepoint && points[ii].ToString() == m_Pipepoint)
								{
									double previousCenterDepth = double.Parse(deeps_e[ii - 1].ToString()) + double.Parse(deeps_s[ii - 1].ToString()) / 2000;
									double centerDepth = double.Parse(deeps[ii].ToString()) + double.Parse(deeps_s[ii].ToString()) / 2000;
									ifError |= System.Math.Abs(previousCenterDepth - centerDepth) > double.Parse(m_Rule.Parameter);
								}
								else
								{
									double previousCenterDepth = double.Parse(deeps_e[ii - 1].ToString()) + double.Parse(deeps_s[ii - 1].ToString()) / 2000;
									double centerDepth = double.Parse(deeps_e[ii].ToString()) + double.Parse(deeps_s[ii].ToString()) / 2000;
									ifError |= System.Math.Abs(previousCenterDepth - centerDepth) > double.Parse(m_Rule.Parameter);
								}
							}
							if (ifError)
							{
								m_ErrInfo = "不一致";
								m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_Pipepoint, "", m_ErrInfo, "", m_Rule.TypeValue, true);
							}
						}
						// After the final group is judged there is no current row to read, so the
						// loop must exit before the clears and adds below touch pReader.
						if (!hasRow) break;
						points.Clear();
						deeps_s.Clear();
						deeps.Clear();
						deeps_e.Clear();
						// The first row of the new point starts the fresh group.
						points.Add(pReader[m_Field_SPoint].ToString());
						deeps_s.Add(pReader[pipeHeight].ToString());
						deeps.Add(pReader[pipeDeep].ToString());
						deeps_e.Add(pReader[pipeDeep2].ToString());
					}
					else
					{
						points.Add(pReader[m_Field_SPoint].ToString());
						deeps_s.Add(pReader[pipeHeight].ToString());
						deeps.Add(pReader[pipeDeep].ToString());
						deeps_e.Add(pReader[pipeDeep2].ToString());
					}
					// The group key advances only after the row is added, so the comparison above
					// always sees the previous row's point.
					m_Pipepoint = m_StartExpNO;
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports points that touch fewer than two lines, optionally excluding listed feature and
		/// attachment values. Only points that appear in the join get a row, so the reported count
		/// is always 1.
		/// </summary>
		private void CheckNonBreakPointPipes()
		{
			string strFeature = "";
			string strAttach = "";
			int pipeCounts = 0;
			string strField = "";
			string strAttachCode = "";
			string strValue = "";
			string strAttachValue = "";
			string tempString = "";
			string tempString2 = "";
			try
			{
				// Fields is expected as "featureField&attachField". Without '&', both names stay
				// empty and neither exclusion applies.
				if (m_Rule.Fields.IndexOf('&') >= 0)
				{
					string[] strArr = m_Rule.Fields.Split('&');
					strField = strArr[0];
					strAttachCode = strArr[1];
				}
				// Parameter is expected as "v1/v2&w1/w2", and each side becomes a quoted SQL list.
				// For example, "A/B&C" gives ('A','B') and ('C'). Split always yields at least one
				// item, so trimming the trailing comma is safe here.
				if (m_Rule.Parameter.IndexOf('&') >= 0)
				{
					string[] strArr = m_Rule.Parameter.Split('&');
					strValue = strArr[0];
					strAttachValue = strArr[1];
					string[] arr_Value = strValue.Split('/');
					for (int i = 0; i < arr_Value.Length; i ++)
					{
						tempString += "'" + arr_Value.GetValue(i).ToString().Replace("'", "''") + "',";
					}
					tempString = "(" + tempString.Substring(0, tempString.Length - 1) + ")";
					// The exclusion is added only when the field name is exactly this literal. Any
					// other name leaves the feature filter empty; the same holds for the
					// attachment filter below.
					if (strField == "特征")
					{
						strFeature = strField + " not in " + tempString + " and ";
					}
					string[] arr_Attach = strAttachValue.Split('/');
					for (int i = 0; i < arr_Attach.Length; i ++)
					{
						tempString2 += "'" + arr_Attach.GetValue(i).ToString().Replace("'", "''") + "',";
					}
					tempString2 = "(" + tempString2.Substring(0, tempString2.Length - 1) + ")";
					if (strAttachCode == "附属物")
					{
						strAttach = strAttachCode + " not in " + tempString2 + " and ";
					}
				}
				// Grouping on the point number counts lines whose start or end equals that point.
				// Both optional filters are prepended with a trailing "and" so that they chain
				// into the join condition.
				strSql = "Select p." + m_Field_ExpNO + ",count(*) as pipecount from " + m_Pipe.Code + "POINT as p," + m_Pipe.Code + "LINE as l where " + strFeature + strAttach + "  (l." + m_Field_SPoint + " = p." + m_Field_ExpNO + " or l." + m_Field_EPoint + " = p." + m_Field_ExpNO + ") group by p." + m_Field_ExpNO;
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					pipeCounts = int.Parse(pReader["pipecount"].ToString());
					if (pipeCounts < 2)
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_EndExpNO = "";
						m_ErrInfo = "此端点不是终端，但是只关联" + pipeCounts.ToString() + "条管线";
						m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
					}
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "非终端点关联管线数检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports rows whose field is null or empty according to IsNull/IsEmpty. For string
		/// fields, an empty string also counts.
		/// </summary>
		private void CheckNotNull()
		{
			//检查某字段空值方法
			try
			{
				pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
				// This default query also covers field types not listed below. The numeric and
				// date branch repeats it unchanged.
				strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true )";
				if (m_FieldType == "System.Double" || m_FieldType == "System.Single" || m_FieldType == "System.Int16" || m_FieldType == "System.Int32" || m_FieldType == "System.Int64" || m_FieldType == "System.DateTime")
				{
					strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true )";
				}
				else if (m_FieldType == "System.String")
				{
					strSql = "Select * from " + m_TableName + " where (IsNull(" + m_FieldName + ") = true or IsEmpty(" + m_FieldName + ") = true or " + m_FieldName + "='')";
				}
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					// TypeValue picks the identifying columns. 1 and 2 use point or line numbers,
					// 3 and 4 use the Ass* columns, 5 and 6 use the text columns. The branches are
					// mutually exclusive since TypeValue holds a single value.
					if (m_Rule.TypeValue == "1")
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_EndExpNO = "";
						m_ErrInfo = "含空值 " + m_Rule.HelpInfo;
					}
					else if (m_Rule.TypeValue == "2")
					{
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
						m_ErrInfo = "含空值 " + m_Rule.HelpInfo;
					}
					
					if (m_Rule.TypeValue == "3")
					{
						m_StartExpNO = pReader[m_Field_AssExpNo].ToString();
						m_EndExpNO ="";
						m_ErrInfo = "含空值 " + m_Rule.HelpInfo;
					}
					
					if (m_Rule.TypeValue == "4")
					{
						m_StartExpNO = pReader[m_Field_AssSpoint].ToString();
						m_EndExpNO = pReader[m_Field_AssEpoint].ToString();
						m_ErrInfo = "含空值 " + m_Rule.HelpInfo;
					}
					
					if (m_Rule.TypeValue == "5")
					{
						m_StartExpNO = pReader[m_Field_PText].ToString();
						m_EndExpNO = "";
						m_ErrInfo = "含空值 " + m_Rule.HelpInfo;
					}
					
					if (m_Rule.TypeValue == "6")
					{
						m_StartExpNO = pReader[m_Field_LText].ToString();
						m_EndExpNO = "";
						m_ErrInfo = "含空值 " + m_Rule.HelpInfo;
					}
					
					m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception e)
			{
				// Unlike the other checks, this shows the full exception text rather than only its
				// message.
				XtraMessageBox.Show(e.ToString(), "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports non-blank field values that do not appear in the 名称 column of the code table
		/// named by the rule parameter.
		/// </summary>
		private void CheckNullOrInCodeTable()
		{
			//检查某字段值在码表内将或者为空的方法
			string CodeString = "";
			try
			{
				pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
				System.Collections.ArrayList alCode = new System.Collections.ArrayList();
				pCmd = new OleDbCommand("Select 名称 from " + m_Rule.Parameter, m_SysConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					alCode.Add(pReader["名称"].ToString());
					CodeString = CodeString + pReader["名称"].ToString() + ",";
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
				// An empty code table leaves CodeString empty, so Substring(0, -1) throws. The
				// check then stops at the message box.
				CodeString = "值域范围(" + CodeString.Substring(0, CodeString.Length - 1) + ")";
				// Nulls, empties and blank strings are filtered out in SQL, so only present values
				// are checked against the code list.
				strSql = "Select * from " + m_TableName + " where IsNull(" + m_FieldName + ") = false and IsEmpty(" + m_FieldName + ") = false and trim(" + m_FieldName + ")<>'' ";
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					m_Value = pReader[m_FieldName].ToString();
					// ArrayList.Contains uses string equality, so the match is exact and
					// case-sensitive. Values are not trimmed here even though the SQL filter
					// trimmed them.
					if (!alCode.Contains(m_Value))
					{
						if (m_Rule.TypeValue == "1")
						{
							m_StartExpNO = pReader[m_Field_ExpNO].ToString();
							m_EndExpNO = "";
							m_ErrInfo = m_Value + "  非法";
						}
						else if (m_Rule.TypeValue == "2")
						{
							m_StartExpNO = pReader[m_Field_SPoint].ToString();
							m_EndExpNO = pReader[m_Field_EPoint].ToString();
							m_ErrInfo = m_Value + "  非法";
						}
						m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
					}
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Within rows that match a link condition, reports rows where every listed field satisfies
		/// the configured operator against the numeric parameter.
		/// </summary>
		private void CheckOtherValuesWhenConditionDefined()
		{
			//检查管线当另一字段满足条件时该字段要满足的条件(2008-08-31)
			string condition = "";
			try
			{
				string[] fieldItems = m_Rule.Fields.Split('/');
				double pipeValue = double.Parse(m_Rule.Parameter);
				// LinkIDs is "field%value". A '!' in the field part turns the test into "<>" and
				// drops the field's last character. A missing '%' makes Connids[1] throw.
				string[] Connids = m_Rule.LinkIDs.Split('%');
				string otherCondition = m_Rule.ParameterDescription;
				string linkField = "";
				if (Connids[0].IndexOf('!') < 0)
				{
					linkField = Connids[0] + "='" + Connids[1].Replace("'", "''") + "' ";
				}
				else
				{
					linkField = Connids[0].Substring(0, Connids[0].Length - 1) + " <> '" + Connids[1].Replace("'", "''") + "' ";
				}
				// ParameterDescription supplies the operator text, and string fields get the value
				// quoted. For example, Fields "A/B" with ">" and 2 gives " A> 2 and B>'2' and".
				foreach (string fieldItem in fieldItems)
				{
					pDbUtil.ParseField(m_TableName, fieldItem, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
					if (m_FieldType == "System.String")
					{
						condition = condition + " " + fieldItem + otherCondition + "'" + pipeValue +
									"' and";
					}
					else
					{
						condition = condition + " " + fieldItem + otherCondition + " " + pipeValue + " and";
					}
				}
				// Removes the trailing "and" so the conditions end cleanly. The leftover space is
				// harmless in SQL.
				condition = condition.Substring(0, condition.Length - 3);
				strSql = "select * from " + m_TableName + " where " + linkField + " and " + condition;
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					if (m_Rule.TypeValue == "1")
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_ErrInfo = "值错误";
					}
					else if (m_Rule.TypeValue == "2")
					{
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
						m_ErrInfo = "值错误";
					}
					m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception e)
			{
				XtraMessageBox.Show(e.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports every row whose start and end points repeat a segment already seen in the table.
		/// The first occurrence is kept and only later ones are reported. What counts as the same
		/// segment is decided by PipeSegmentColl.Contains and PipeSegment.
		/// </summary>
		private void CheckPipeSegmentExclusive()
		{
			//检查管线段表中是否存在已经存在的管线段
			try
			{
				PipeSegmentColl pipeSegments = new PipeSegmentColl();
				strSql = "Select * from " + m_TableName;
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					m_StartExpNO = pReader[m_Field_SPoint].ToString();
					m_EndExpNO = pReader[m_Field_EPoint].ToString();
					PipeSegment pipeSegment = new PipeSegment(m_Pipe, m_StartExpNO, m_EndExpNO);
					if (!pipeSegments.Contains(pipeSegment))
					{
						pipeSegments.Add(pipeSegment);
					}
					else
					{
						m_ErrInfo = "可能存在重复管线段";
						m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
					}
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports segments whose Length3D exceeds the parameter, using segments loaded by
		/// PipeSegmentColl.Fill. The parameter is parsed per segment, so an empty collection never
		/// parses it.
		/// </summary>
		private void CheckPipeSegmentLength()
		{
			//检查管线段长度是否大于某值
			try
			{
				PipeSegmentColl pipeSegments = new PipeSegmentColl();
				pipeSegments.Fill(m_Pipe, m_PipeConn);
				foreach (PipeSegment item in pipeSegments)
				{
					if (item.Length3D > double.Parse(m_Rule.Parameter))
					{
						m_ErrInfo = item.Length3D + "  大于限定值";
						m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", item.StartExpNO, item.EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
					}
				}
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Reports lines whose Line_Style is "3" and whose end points' x coordinates differ by more
		/// than the parameter. Point coordinates come from the pipe's POINT table.
		/// </summary>
		private void CheckPlumbPipe()
		{
			bool isError = false;
			try
			{
				m_FieldName = "Line_Style";
				double maxXGap = double.Parse(m_Rule.Parameter);
				PipePointColl colpipePoints = new PipePointColl();
				colpipePoints.Fill(m_Pipe.Code + "POINT", m_PipeConn);
				// With no points loaded, no line can be matched, so the line query is skipped
				// entirely.
				if (colpipePoints.Count != 0)
				{
					strSql = "Select * from " + m_TableName;
					pCmd = new OleDbCommand(strSql, m_PipeConn);
					pReader = pCmd.ExecuteReader();
					while (pReader.Read())
					{
						isError = false;
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
						string xLocation = pReader[m_FieldName].ToString();
						PipePoint spipePoint = colpipePoints.Find(m_StartExpNO);
						PipePoint epipePoint = colpipePoints.Find(m_EndExpNO);
						// A line whose start or end point is not in the point collection is never
						// reported.
						if (spipePoint == null || epipePoint == null)
						{
							isError = false;
						}
						else if (xLocation == "3" && System.Math.Abs(spipePoint.x - epipePoint.x) > maxXGap)
						{
							isError = true;
						}
						if (isError)
						{
							m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, "该管线的上下管点坐标不一致", "", m_Rule.TypeValue, true);
						}
					}
					pReader.Close();
					pReader = null;
					pCmd.Dispose();
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Fields is "conditionField/valueField" and Parameter is a '/'-separated value list. Rows
		/// whose value field is 0 or null and whose condition field is in the list are reported.
		/// For example, "Feature/Bottom" with "X/Y" gives "(Bottom=0 or isNull(Bottom)=true) and
		/// Feature in ('X','Y')". Exceptions here are swallowed silently.
		/// </summary>
		public void CheckPointBottomDeep()
		{
			string strFeture = "";
			try
			{
				m_FieldName = m_Rule.Fields;
				string fieldName = m_FieldName.Split('/')[1];
				string fieldCondition = m_FieldName.Split('/')[0];
				string[] arrValue = m_Rule.Parameter.Split('/');
				for (int i = 0; i < arrValue.Length; i ++)
				{
					strFeture = strFeture + "'" + arrValue.GetValue(i).ToString().Replace("'", "''") + "',";
				}
				strFeture = "(" + strFeture.Substring(0, strFeture.Length - 1) + ")";
				string sql = "select * from " + m_TableName + " where (" + fieldName + "=0 or "
					+ " isNull(" + fieldName + ")=true) and " + fieldCondition + " in " + strFeture;
				pCmd = new OleDbCommand(sql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					m_Value = pReader[fieldName].ToString();
					if (m_Rule.TypeValue == "1")
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_EndExpNO = "";
						m_ErrInfo = m_Value + "  非法";
					}
					else if (m_Rule.TypeValue == "2")
					{
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
						m_ErrInfo = m_Value + "  非法";
					}
					m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// LinkIDs is "field/value". A '!' anywhere in the field part means "&lt;&gt;" and is
		/// removed from the name. Only an exact two-part setting runs the query; anything else
		/// records nothing. Matching rows whose checked field is empty, null or blank are reported.
		/// </summary>
		private void CheckPressByUseage()
		{
			Util CurUtil = new Util();
			try
			{
				pDbUtil.ParseField(m_TableName, m_Rule.Fields, m_SysConn, m_PipeConn, out m_FieldName, out m_FieldType);
				string[] linkParts = m_Rule.LinkIDs.Split('/');
				string linkField = "";
				string linkValue = "";
				string strEqual = "=";
				if (linkParts.Length == 2)
				{
					linkField = linkParts[0].ToString();
					linkValue = linkParts[1].ToString();
					if (linkField.IndexOf("!") < 0)
					{
						strEqual = "=";
					}
					else
					{
						strEqual = "<>";
						linkField = linkField.Replace("!", "");
					}
					
					strSql = "Select * from " + m_TableName + " where " + linkField + strEqual + " '" + linkValue.Replace("'", "''")
						+ "' and ( IsEmpty(" + m_FieldName + ")=true or isNull(" + m_FieldName + ")=true or trim(" + m_FieldName + ")='')";
					pCmd = new OleDbCommand(strSql, m_PipeConn);
					pReader = pCmd.ExecuteReader();
					while (pReader.Read())
					{
						m_Value = pReader[m_FieldName].ToString();
						if (m_Rule.TypeValue == "1")
						{
							m_StartExpNO = pReader[m_Field_ExpNO].ToString();
							m_EndExpNO = "";
							m_ErrInfo = m_Value + "  非法";
						}
						else if (m_Rule.TypeValue == "2")
						{
							m_StartExpNO = pReader[m_Field_SPoint].ToString();
							m_EndExpNO = pReader[m_Field_EPoint].ToString();
							m_ErrInfo = m_Value + "  非法";
						}
						m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
					}
					pReader.Close();
					pReader = null;
					pCmd.Dispose();
				}
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Parameter is "min-max". Searching for '-' from index 1 lets a negative minimum work:
		/// "-5-10" splits at index 2 into -5 and 10, and "-5--1" gives -5 and -1. A missing
		/// separator makes Substring throw.
		/// </summary>
		private void CheckRangeFromTo()
		{
			//检查某字段的值在规则参数给定的范围(从-到)内
			try
			{
				m_FieldName = m_Rule.Fields;
				string range = m_Rule.Parameter.Trim();
				int split = range.IndexOf('-', 1);
				double minValue = double.Parse(range.Substring(0, split));
				double maxValue = double.Parse(range.Substring(split + 1));
				m_HelpInfo = m_FieldName + "的范围(" + minValue + "-" + maxValue + ")";
				// OleDb binds '?' placeholders by position, so the min value must be added before
				// the max. The names given are not used for matching. Null values fail both
				// comparisons and are never reported.
				strSql = "Select * from " + m_TableName + " where " + m_FieldName + " < ? or " + m_FieldName + " > ?";
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pCmd.Parameters.AddWithValue("min", minValue);
				pCmd.Parameters.AddWithValue("max", maxValue);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					m_Value = pReader[m_FieldName].ToString();
					if (m_Rule.TypeValue == "1")
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_EndExpNO = "";
					}
					else if (m_Rule.TypeValue == "2")
					{
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
					}
					m_ErrInfo = m_Value + "  超出范围";
					m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Looks up the range for the parameter's key in 数值范围表 on the system connection, using only
		/// the first matching row. Rows whose field lies outside that range are then reported.
		/// </summary>
		public void CheckRangeInValueTable()
		{
			//检查某字段在数值范围表里的所规定的值
			double minValue = 0;
			double maxValue = 0;
			try
			{
				m_FieldName = m_Rule.Fields;
				strSql = "Select 最小值,最大值 from 数值范围表 where 字段 = '" + m_Rule.Parameter.Replace("'", "''") + "'";
				pCmd = new OleDbCommand(strSql, m_SysConn);
				pReader = pCmd.ExecuteReader();
				// When no range row exists, both bounds stay 0. Every nonzero value then falls
				// outside the range and is reported.
				if (pReader.Read())
				{
					minValue = double.Parse(pReader["最小值"].ToString());
					maxValue = double.Parse(pReader["最大值"].ToString());
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
				m_HelpInfo = m_FieldName + "的范围(" + minValue + "-" + maxValue + ")";
				// The bounds are concatenated as text. A stored range of 0.3 to 3 gives "F < 0.3
				// or F > 3".
				strSql = "Select * from " + m_TableName + " where " + m_FieldName + " < " + minValue + " or " + m_FieldName + " > " + maxValue;
				pCmd = new OleDbCommand(strSql, m_PipeConn);
				pReader = pCmd.ExecuteReader();
				while (pReader.Read())
				{
					m_Value = pReader[m_FieldName].ToString();
					if (m_Rule.TypeValue == "1")
					{
						m_StartExpNO = pReader[m_Field_ExpNO].ToString();
						m_EndExpNO = "";
						m_ErrInfo = m_Value + "  超出范围";
					}
					else if (m_Rule.TypeValue == "2")
					{
						m_StartExpNO = pReader[m_Field_SPoint].ToString();
						m_EndExpNO = pReader[m_Field_EPoint].ToString();
						m_ErrInfo = m_Value + "  超出范围";
					}
					m_RecordSet.Add(m_Rule.ID, m_Rule.Description, m_Pipe.Description + "(" + m_Pipe.Code + ")", m_StartExpNO, m_EndExpNO, m_ErrInfo, "", m_Rule.TypeValue, true);
				}
				pReader.Close();
				pReader = null;
				pCmd.Dispose();
			}
			catch (System.Exception ex)
			{
				XtraMessageBox.Show(ex.Message, "配置表配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
