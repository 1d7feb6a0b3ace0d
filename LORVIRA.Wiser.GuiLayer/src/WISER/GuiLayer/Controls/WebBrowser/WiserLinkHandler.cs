/*
 * Turns an in-app link, given as a path plus key/value parameters, into navigation through the
 * WiserMediator, and returns true when it navigated. "dataElement" opens a substance, optionally
 * at a data menu item. "referenceDoc" and "dbLookup" open a reference document by file name.
 * "tool" opens a tool by id. Any other path, or a null Mediator, returns false.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.Tools;
using log4net;

namespace LORVIRA.Wiser.GuiLayer.Controls.WebBrowser
{
    public class WiserLinkHandler
    {
        public WiserMediator Mediator { get; set; }

        public Substance DefaultSubstance { get; set; }

        public bool ProcessLink(string linkPath, IDictionary<string, string> linkParameters)
        {
            bool result = false;
            if (Mediator == null)
            {
                return result;
            }

            if ("dataElement".Equals(linkPath))
            {
                try
                {
                    // A substanceId parameter replaces DefaultSubstance. With neither present, s
                    // stays null and the link returns false.
                    Substance s = DefaultSubstance;  
                    if(linkParameters.ContainsKey("substanceId"))
                    {
                        // A non-numeric id makes Int32.Parse throw. The catch below logs the
                        // error, and the method returns false.
                        s = Substance.FindById(Int32.Parse(linkParameters["substanceId"]));
                    }
                    DataMenuItem item = null;
                    if (linkParameters.ContainsKey("catId"))
                    {
                        // Without catId, item stays null and is passed on as null to
                        // ShowSubstance.
                        item = SubstanceElements.FindDataMenuItem(Int32.Parse(linkParameters["catId"]));
                    }

                    if (s != null)
                    {
                        Mediator.ShowKnownSubstances();
                        Mediator.SubstanceMediator.ShowSubstance(s, item);
                        result = true;
                    }
                }
                catch (Exception e)
                {
                    sLogger.Error("Error parsing the substance from a link", e);
                }
            }
            else if (("referenceDoc".Equals(linkPath)) || ("dbLookup".Equals(linkPath)))
            {
                string file = null;
                // When both keys are present, fileName wins over file.
                if(linkParameters.ContainsKey("fileName"))
                {
                    file = linkParameters["fileName"];
                }
                else if (linkParameters.ContainsKey("file"))
                {
                    file = linkParameters["file"];
                }
                if(file != null)
                {
                    // This branch has no try block, so an exception from CreateDocument or
                    // ShowReferenceDoc reaches the caller.
                    Mediator.ShowReferenceDoc(ReferenceFactory.Instance.CreateDocument(file));
                    result = true;
                }
            }
            else if ("tool".Equals(linkPath))
            {
                try
                {
                    // A missing toolId throws KeyNotFoundException and a value such as "abc"
                    // throws FormatException. Both are caught, logged, and the method returns
                    // false.
                    string toolId = linkParameters["toolId"];
                    Mediator.ShowTool(ToolControlFactory.Instance.CreateToolInfo(Int32.Parse(toolId)));
                    result = true;
                }
                catch (Exception e)
                {
                    sLogger.Error("Error parsing a tool from a link", e);
                }
            }
            return result;
        }

       private static readonly ILog sLogger = LogManager.GetLogger(typeof(WiserLinkHandler));
    }
}
