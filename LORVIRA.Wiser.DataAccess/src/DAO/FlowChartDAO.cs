/*
 * Loads a flow chart by tag together with its start decision and that decision's ordered answers,
 * with each lookup nested inside the previous one. FindFlowChart reads the chart row and, while
 * its reader is still open, calls FindDecision for start_decision_id. FindDecision in turn calls
 * FindAnswers for the same decision. Answers carry only the destination decision id, so later
 * decisions are not loaded here; a caller walking the chart fetches each one with FindDecision.
 * Every method gets its own connection from DbConnectionFactory, closes its reader and connection
 * in a finally block, and wraps any failure in DataAccessException.
 */
using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.DAO {
	public class FlowChartDAO {

		/// <summary>
		/// Returns the populated chart or throws. It never returns null, because a missing tag
		/// raises an exception instead of leaving flowChart unset.
		/// </summary>
		public static FlowChart FindFlowChart (string tag)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;
			FlowChart flowChart = null;

			try {
				conn = DbConnectionFactory.Instance.GetConnection ();
				//Retrieve by tag
				using (IDbCommand getFlowChart = conn.CreateCommand ()) {
					getFlowChart.CommandText = "select title, description, start_decision_id, preview_image from flow_chart where tag = @tag";
					getFlowChart.CommandType = CommandType.Text;
					//Create a parameter for flow chart tag
					IDbDataParameter paramFlowChartTag = getFlowChart.CreateParameter ();
					paramFlowChartTag.ParameterName = "@tag";
					paramFlowChartTag.DbType = DbType.String;
					paramFlowChartTag.Direction = ParameterDirection.Input;
					paramFlowChartTag.Value = tag;
					getFlowChart.Parameters.Add (paramFlowChartTag);

					DbConnectionFactory.Open (conn);
					dataRdr = getFlowChart.ExecuteReader ();
				}

				// Only the first row is used if several charts share a tag. A NULL
				// start_decision_id makes the int cast throw, and that surfaces as the wrapped
				// DataAccessException.
				if (dataRdr.Read ()) {
					flowChart = new FlowChart (tag, 
					                            QueryUtil.GetString (dataRdr, 0), QueryUtil.GetString (dataRdr, 1), FindDecision ((int)dataRdr [2]),
					                            QueryUtil.GetBinaryData (dataRdr, 3)
					                          );
				} else {
					// This exception is thrown inside the try, so the catch below wraps it again.
					// Callers receive the generic message, with this one as the inner exception.
					throw new DataAccessException ("The requested flow chart (" + tag + ") does not exist.");
				}
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving flow chart information.", e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}

			return flowChart;
		}

		/// <summary>
		/// Public so a caller can follow an answer's destination id to the next decision. Each call
		/// also loads that decision's answers, so it costs two queries.
		/// </summary>
		public static FlowDecision FindDecision (int flowDecisionId)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;

			FlowDecision decision = null;

			try {
				conn = DbConnectionFactory.Instance.GetConnection ();
				//Retrieve by id
				using (IDbCommand getDecision = conn.CreateCommand ()) {
					getDecision.CommandText = "select description, history_desc from flow_decision where flow_decision_id = @flowDecisionId";
					getDecision.CommandType = CommandType.Text;
					//Create a parameter for flow decision id
					IDbDataParameter paramFlowDecision = getDecision.CreateParameter ();
					paramFlowDecision.ParameterName = "@flowDecisionId";
					paramFlowDecision.DbType = DbType.Int32;
					paramFlowDecision.Direction = ParameterDirection.Input;
					paramFlowDecision.Value = flowDecisionId;
					getDecision.Parameters.Add (paramFlowDecision);

					DbConnectionFactory.Open (conn);
					dataRdr = getDecision.ExecuteReader ();
				}

				if (dataRdr.Read ()) {
					decision = new FlowDecision (flowDecisionId,
					                              QueryUtil.GetString (dataRdr, 0), QueryUtil.GetString (dataRdr, 1), FindAnswers (flowDecisionId));
				}
				//Not found
				else {
					throw new DataAccessException ("The requested flow decision (" + flowDecisionId + ") does not exist.");
				}
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving flow decision information.", e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}

			return decision;
		}

		/// <summary>
		/// Returns an empty list, not null, when the decision has no answers. Ordering by
		/// display_order keeps the answers in presentation order.
		/// </summary>
		protected static List<FlowAnswer> FindAnswers (int sourceDecisionId)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;
			List<FlowAnswer> answers = new List<FlowAnswer> ();

			try {
				conn = DbConnectionFactory.Instance.GetConnection ();
				//Retrieve by id
				using (IDbCommand getAnswers = conn.CreateCommand ()) {
					getAnswers.CommandText = "select description, dest_decision_id from flow_answer where source_decision_id = @sourceDecisionId order by display_order";
					getAnswers.CommandType = CommandType.Text;
					//Create a parameter for flow decision id
					IDbDataParameter paramFlowDecision = getAnswers.CreateParameter ();
					paramFlowDecision.ParameterName = "@sourceDecisionId";
					paramFlowDecision.DbType = DbType.Int32;
					paramFlowDecision.Direction = ParameterDirection.Input;
					paramFlowDecision.Value = sourceDecisionId;
					getAnswers.Parameters.Add (paramFlowDecision);

					DbConnectionFactory.Open (conn);
					dataRdr = getAnswers.ExecuteReader ();
				}

				while (dataRdr.Read ()) {
					// dest_decision_id is cast directly, so a NULL destination throws and is
					// reported as the wrapped error.
					answers.Add (new FlowAnswer (QueryUtil.GetString (dataRdr, 0), (int)dataRdr [1]));
				}
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving flow answers.", e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}

			return answers;
		}
	}
}
