/*
 * Builds the HTML shown while stepping through a flow chart: the chart description with start and
 * optional preview links, the current decision with its answers or a restart link, and a trail of
 * earlier steps. Every link comes from HtmlFormatter.CreateInternalLink with "refEngine" as its
 * last argument. Its target is either one of the public URL constants or a number: an answer's
 * position in the decision, or an entry's position in the history.
 */
using System;
using System.Text;
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic.Formatters {

    public class FlowChartFormatter
    {
 #region Members
	  public const string START_URL = "StartFlowChart";
	   public const string PREVIEW_URL = "PreviewFlowChart";
	   public const string RESTART_URL = "RestartFlowChart";
  
	   public const string CSS_FLOW_CHART_CLASS = "flowChart";
	   public const string CSS_HISTORY = "flowHistory";
  
	   private const string START_STR = "Navigate the Chart";
	   private const string PREVIEW_STR = "Preview the Chart";
	   private const string RESTART_STR = "Start Over";
	   private const string CSS_DECISION_SECT_CLASS = "flowChartDecisionSection";
	   private const string CSS_ANSWER_SECT_CLASS = "flowChartAnswerSection";
	   private const string CSS_START_OVER_SECT_CLASS = "flowChartRestartSection";
	   private const string CSS_ANSWER_CLASS = "flowChartAnswer";
	   private const string CSS_HISTORY_ANSWER = "flowHistoryAnswer";
	   private const string CSS_HISTORY_DECISION = "flowHistoryDecision";
	   private const string CSS_ACTIVE_HISTORY_DECISION = "activeFlowHistoryDecision ";
	   private const string CSS_HISTORY_ENTRY = "flowHistoryEntry";
  
	   private static readonly string NAV_IMG = String.Format( "<img src=\"file:{0}{1}\" class=\"flowHistoryNav\" width=\"{2}\" height=\"{3}\"  alt=\"{4}\" />" ,
                                                               @"//" , ApplicationPath.AppendFileName( "images\\navDown.gif" ) , 20 , 20, "Navigate" );
   #endregion

 #region Global Methods
   /// <summary>
   /// Format the flow chart.
   /// </summary>
   /// <param name="flowChart"></param>
   /// <param name="prefixWithNav"></param>
   /// <param name="includePreview"></param>
   /// <returns></returns>
   public static string FormatChartDescription(FlowChart flowChart,
											  bool prefixWithNav,
											  bool includePreview)
   {
	   StringBuilder formatStr = new StringBuilder();
	   StringBuilder startStr = new StringBuilder();
    
	   // The start link is always made. The preview link is added after it only when
	   // includePreview is set.
	   startStr.Append(HtmlFormatter.CreateInternalLink(START_URL,
														CSS_ANSWER_CLASS,
													 START_STR,
													 "refEngine"));
	   if(includePreview)
	   {
		   startStr.Append(HtmlFormatter.CreateInternalLink(PREVIEW_URL,
															CSS_ANSWER_CLASS,
														PREVIEW_STR,
														"refEngine"));
	   }
  
	   // With prefixWithNav the same links appear both above and below the description; without it
	   // they appear only below.
	   if(prefixWithNav)
	   {
		   HtmlFormatter.AppendDiv(formatStr,
								   startStr.ToString(),
								   CSS_ANSWER_SECT_CLASS);
	   }
  
	   HtmlFormatter.AppendDiv(formatStr,
							   flowChart.Description,
							   CSS_DECISION_SECT_CLASS);
  
	   HtmlFormatter.AppendDiv(formatStr,
							   startStr.ToString(),
							   CSS_ANSWER_SECT_CLASS);
  
	   return formatStr.ToString();
   }

   /// <summary>
   /// Format the current flow chart decision node.
   /// </summary>
   /// <param name="decision"></param>
   /// <returns></returns>
   public static string FormatDecision(FlowDecision decision)
   {
	   StringBuilder formatStr = new StringBuilder();
  
	   // Decision Text
	   HtmlFormatter.AppendDiv(formatStr,
							   decision.Description,
							   CSS_DECISION_SECT_CLASS);
  
	   // Answers
	   int index = 0;
	   StringBuilder answersStr = new StringBuilder();
	   // Answer links use their zero-based position in AnswerList as the target, so a decision
	   // with two answers yields links 0 and 1 in list order.
	   foreach(FlowAnswer answer in decision.AnswerList)
	   {
		   answersStr.Append(HtmlFormatter.CreateInternalLink(index.ToString(),
														  CSS_ANSWER_CLASS,
														  answer.Description,
														  "refEngine"));
		   index ++;
	   }
  
	   // End Answer
	   if(decision.AnswerList.Count == 0)
	   {
		   String restartLink= HtmlFormatter.CreateInternalLink(RESTART_URL,
															CSS_ANSWER_CLASS,
														  RESTART_STR,
														  "refEngine");
  
		   HtmlFormatter.AppendDiv(answersStr,
								  restartLink,
								  CSS_START_OVER_SECT_CLASS);
	   }
  
	   // Append to decision
	   HtmlFormatter.AppendDiv(formatStr,
							   answersStr.ToString(),
							   CSS_ANSWER_SECT_CLASS);
  
	   return formatStr.ToString();
   }
  
  
  
  
   /// <summary>
   /// Format the flowchart history.
   /// </summary>
   /// <param name="historian"></param>
   /// <returns></returns>
   public static string FormatHistory(Historian historian)
   {
	   StringBuilder formatStr = new StringBuilder();
	   StringBuilder tempStr = new StringBuilder();
  
	   HistoryDescriber[] history = historian.History;
  
	   // The loop runs to historian.Count, not to the array length. Each step's link is held in
	   // tempStr and written out on the next pass, after that pass adds its own nav image and, for
	   // an answer, its description. For a decision then an answer, the entries are: [image],
	   // [link 0, image, answer text], [link 1].
	   for(int index = 0; index < historian.Count; index ++)
	   {
		   if(history[index].HistoricalState is FlowDecision)
		   {
			   tempStr.Append(NAV_IMG);
           } else if(history[index].HistoricalState is FlowAnswer)
		   {
               FlowAnswer answer = (FlowAnswer) history[index].HistoricalState;
			   tempStr.Append(NAV_IMG);
			   HtmlFormatter.AppendDiv(tempStr,
									   answer.Description,
									   CSS_HISTORY_ANSWER);
           }
	  
	   if(tempStr.Length>0)
	   {
		   HtmlFormatter.AppendDiv(formatStr,
								  tempStr.ToString(),
								  CSS_HISTORY_ENTRY);
		   tempStr = new StringBuilder();
	   }
  
		   // The step at historian.Position gets the active class and every other step the plain
		   // decision class. Each link's target is its history index.
		   if(historian.Position == index)
		   {
			   tempStr.Append(HtmlFormatter.CreateInternalLink(index.ToString(),
															   CSS_ACTIVE_HISTORY_DECISION,
															   history[index].Description,
															   "refEngine"));
		   }else{
			   tempStr.Append(HtmlFormatter.CreateInternalLink( index.ToString(),
															   CSS_HISTORY_DECISION,
															   history[index].Description,
															   "refEngine"));
		   }
	   }//end for
	  
      // Writes out the link of the last step, which no later pass picks up.
      if(tempStr.Length>0)
	   {
		   HtmlFormatter.AppendDiv(formatStr,
								  tempStr.ToString(),
								  CSS_HISTORY_ENTRY);
	   }
	   return formatStr.ToString();
   }
   #endregion
}
}
