/*
 * Runs a guided questionnaire that scores four chemical exposure syndromes and keeps the session
 * in the user data XML file. Answers go into chemmistHistorian, which maps question text to answer
 * in answer order, and into a list bound to the history view. After each answer, calResults
 * re-tests every rule against the history, marks fired rule ids "Y" (counted) or "N" (suppressed)
 * in filterDictionary, and averages the counted rules' confidences into the four scores.
 * diagnose_new then moves currentQuestionIndex along questionFlowList, skipping questions that do
 * not fit the recorded state of alertness, and ends the decision when none fits. Every answer,
 * reset and disclaimer showing rewrites the saved session, which UpdateChemmistFromPreviousSearch
 * reloads and recomputes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Xml.Linq;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls;
using LORVIRA.Wiser.GuiLayer.Controls.Chemmist;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Chemmist
{
    /// <summary>
    /// Interaction logic for Chemmist.xaml
    /// </summary>
    public partial class Chemmist : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private static readonly log4net.ILog logger = WiserLogManager.GetLogger(typeof(Chemmist));
        /// <summary>
        /// Session answers keyed by question text, in the order given, with ChemmistAnswerIDText
        /// values. Keys stay unique because OrderedDictionary.Add throws on a repeated key, which
        /// is why a revisited question's entries are removed before it is answered again.
        /// </summary>
        private OrderedDictionary chemmistHistorian
        {
            get;
            set;
        }

        private WiserMediator mMediator;
        /// <summary>
        /// Passes the mediator on to the four syndrome bars, so it can only be set after
        /// InitializeComponent has created them.
        /// </summary>
        public WiserMediator Mediator 
        {
            get
            {
                return mMediator;
            }
            set
            {
                mMediator = value;
                mProgressBarKnockdown.Mediator = mMediator;
                mProgressBarPesticide.Mediator = mMediator;
                mProgressBarAcuteSolvent.Mediator = mMediator;
                mProgressBarIrritantgas.Mediator = mMediator;
            }
        }

        /// <summary>
        /// Names used in the saved session: CHEMMIST holds RulesFired with RuleItem entries (id,
        /// fired), History with QuestionItem entries (question, answer), and CurrentQuestionIndex
        /// with a value attribute.
        /// </summary>
        private const string CURRENTINDEX = "CurrentQuestionIndex";
        private const string CHEMMIST_TAG = "CHEMMIST";
        private const string HISTORY_TAG = "History";

        private const string RULESFIRED_TAG = "RulesFired";
        private const string RULEITEM_TAG = "RuleItem";
        private const string RULEITEM_ID = "id";
        private const string RULEITEM_FIRED = "fired";

        /// <summary>
        /// allQuestionList is only used to look up a question by its text; questionFlowList gives
        /// the asking order and is what currentQuestionIndex indexes.
        /// </summary>
        public List<ChemmistQuestionOLD> allQuestionList;
        public List<ChemmistQuestionOLD> questionFlowList;
        public List<ChemmistRules> ruleList;
        /// <summary>
        /// Mirrors chemmistHistorian entry for entry and is the list bound to the history view, so
        /// a row index in the view is also a position in chemmistHistorian.
        /// </summary>
        private HistoryQuestionsAnswers historyQuestionsAnswersList;        
        private int currentQuestionIndex;
        private ChemmistQuestionOLD currentChemmistQuestion;
        private bool bDataLoaded; //flag that is true when data has been fetched from DB, set to false from outside the class to force DB reload.
        /// <summary>
        /// Rule id to outcome: "Y" marks a fired rule that counts toward the scores; "N" marks a
        /// fired rule suppressed by a more specific rule or by the others-confidence threshold.
        /// Entries persist across calResults calls and are saved with the session.
        /// </summary>
        private Dictionary<int, string> filterDictionary;
        /// <summary>
        /// Once any recorded rule has ConfidenceOthers below this value, rules at or above it are
        /// suppressed; the same split also picks the bar color.
        /// </summary>
        private static double confidenceOthersThreshold = 50.0;
        /// <summary>
        /// Scores shown on the syndrome bars, computed by calResults and zeroed by
        /// resetAllParameters.
        /// </summary>
        private double knockdownScore;
        private double pesticideScore;
        private double solventScore;
        private double irritantGasScore;
        /// <summary>
        /// Set by a history click and consumed by the next answer, which then shortens the history
        /// before recording.
        /// </summary>
        private bool clickedHistoryItem;
        /// <summary>
        /// True once no further question fits. New answers are not recorded until a reset or a
        /// history click clears it.
        /// </summary>
        private bool end_of_Decision;
        /// <summary>
        /// Number of answers from which a low-others rule turns the bars blue instead of
        /// blue-violet; set together with maxQuestions by createQuestionProgress.
        /// </summary>
        private int numQuestionsB4ColorChange;
        private int maxQuestions;
        /// <summary>
        /// While true, the next setQuestionProgress recomputes maxQuestions and
        /// numQuestionsB4ColorChange from the history; resetAllParameters sets it again.
        /// </summary>
        private bool bShowQuestioningStatus = true;
        private bool clickHistoryItemChangeColor; //Use to decide to change color after clicking on History item
        /// <summary>
        /// Answers given as a fraction of maxQuestions; Progress reports it as a percentage.
        /// </summary>
        private double questioningProgress;
        private Style currentColor; //Use to change progress bar colors dynamically
        private bool hasDisclaimerBeenShown; //if chemmist disclaimer has been shown instanciation

        /// <summary>
        /// Loads the question and rule tables, builds the view and shows the question at the
        /// current index.
        /// </summary>
        public Chemmist()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return; // Design mode workaround for runtime error on ListView binding in designer

            // UserControl_Initialized indexes questionFlowList, so the lists are loaded before
            // InitializeComponent, during which the control's Initialized event can be raised.
            loadData();

            InitializeComponent();
            resetAllParameters();
            if (currentQuestionIndex > 0)
            {
                // setQuestionProgress comes before calResults because calResults' color choice
                // reads numQuestionsB4ColorChange, which setQuestionProgress sets.
                setQuestionProgress();
                calResults();
                // The state is saved after each answer, and the index moves on unless that answer
                // ended the decision. So an index at an answered question means the session is
                // finished and the done text is shown.
                if (chemmistHistorian.Contains(currentChemmistQuestion.Question))
                {
                    end_of_Decision = true;
                }
            }
            // Binding the history list and filling the view must follow InitializeComponent, which
            // creates the controls.
            setListViewItemSource();
            updateView();

        }


        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Fills the question label and answer buttons for the question at currentQuestionIndex.
        /// The question must have at least three answers, and the fourth button gets text only when
        /// a fourth answer exists; unlike updateView, this leaves that button's visibility alone.
        /// </summary>
        private void UserControl_Initialized(object sender, EventArgs e)
        {
            Console.Out.WriteLine("UserControl_Initialized: ");
            currentChemmistQuestion = questionFlowList[currentQuestionIndex];
            labelQuestion.Content = currentChemmistQuestion.Question + "?";
            labelQuestionDetail.Content = currentChemmistQuestion.Details;
            mButtonAns0.Content = currentChemmistQuestion.AnswerList[0];
            mButtonAns1.Content = currentChemmistQuestion.AnswerList[1];
            mButtonAns2.Content = currentChemmistQuestion.AnswerList[2];
            if (currentChemmistQuestion.AnswerList.Count > 3)
            {
                mButtonAns3.Content = currentChemmistQuestion.AnswerList[3];
            }
            mProgressBarIrritantgas.syndromeProgressValueLabel.Content = "0";
        } //UserControl_Initialized

        #region LOAD AND RESET DATA

        //Fetch data from DB
        private void loadData()
        {
            // Runs once per instance until bDataLoaded is cleared; each DAO call reads its table
            // anew.
            if (!bDataLoaded)
            {
                allQuestionList = new DataAccess.DAO.ChemmistQuestionDAO_OLD().findAllChemmistQuestionOLDs();
                questionFlowList = new DataAccess.DAO.ChemmistQuestionDAO_OLD().findChemmistQuestionOLDFlow();
                ruleList = new DataAccess.DAO.ChemmistRulesDAO().findAllChemmistRules();
                // Starts an empty session at index 0 before the first question is picked.
                setDefaultParameters();
                currentChemmistQuestion = questionFlowList[currentQuestionIndex];
                bDataLoaded = true;
                logger.Info("loadData done");
            }
        } //loadData

        /// <summary>
        /// Loads the saved session, then rebuilds what is not saved (the progress limits, the four
        /// scores and the done state) from the restored history and filterDictionary.
        /// </summary>
        internal void UpdateChemmistFromPreviousSearch()
        {
            refreshFromSavedXMLData();
            currentChemmistQuestion = questionFlowList[currentQuestionIndex];
            // Reset comes after the restore and before setQuestionProgress: it leaves
            // currentQuestionIndex alone but forces the progress limits to be recomputed from the
            // restored history.
            resetAllParameters();
            if (currentQuestionIndex > 0)
            {
                setQuestionProgress();
                // Restored filterDictionary entries are kept, so rules saved as "N" stay
                // suppressed when the rules are re-tested.
                calResults();
                if (chemmistHistorian.Contains(currentChemmistQuestion.Question))
                {
                    end_of_Decision = true;
                }
            }
            setListViewItemSource();
            updateView();
        } //UpdateChemmistFromPreviousSearch

        /// <summary>
        /// Reports whether a saved session has moved past the first question. It returns false when
        /// the CHEMMIST element is missing or its saved index is 0, as it is after a reset. The
        /// whole user data file is loaded on each call.
        /// </summary>
        internal bool doesChemmistExistInXml()
        {
            string userDataFilePath = CommonGuiData.WiserUser.userData.UserDataFilePath;
            XDocument doc = XDocument.Load(userDataFilePath);
            if (doc.Root.Element(CHEMMIST_TAG) == null)
            {
                return false;
            }
            string curIndexStr = doc.Root.Element(CHEMMIST_TAG).Element(CURRENTINDEX).Attribute("value").Value;
            int curIndex = Convert.ToInt32(curIndexStr);
            if (curIndex == 0)
            {
                return false;
            }//No chemmist data in xml
            return true;
        }//doesChemmistExistInXml

        //Refresh data fromp previous Quick search
        internal void refreshFromSavedXMLData()
        {
            // Reads back what saveDatatoXML writes; without a CHEMMIST element the session starts
            // empty at index 0.
            string userDataFilePath = CommonGuiData.WiserUser.userData.UserDataFilePath;
            XDocument doc = XDocument.Load(userDataFilePath);
            if (doc.Root.Element(CHEMMIST_TAG) == null)
            {
                setDefaultParameters();
                return;
            }

            string curIndexStr = doc.Root.Element(CHEMMIST_TAG).Element(CURRENTINDEX).Attribute("value").Value;
            currentQuestionIndex = Convert.ToInt32(curIndexStr);

            // The history is rebuilt from scratch in file order, which is answer order.
            chemmistHistorian = new OrderedDictionary();
            historyQuestionsAnswersList = new HistoryQuestionsAnswers();

            XElement history = doc.Root.Element(CHEMMIST_TAG).Element(HISTORY_TAG);
            int numNodes = history.Nodes().Count();
            IEnumerable<XNode> nodeList = history.Nodes();
            // Each QuestionItem is read by attribute position, the first as the question and the
            // last as the answer, matching the order saveDatatoXML writes them. AnswerID is not
            // saved, so it comes back as 0.
            foreach (XElement node in nodeList)
            {
                ChemmistAnswerIDText answerText = new ChemmistAnswerIDText();
                answerText.AnswerID = 0;
                answerText.AnswerText = node.LastAttribute.Value;
                string question = node.FirstAttribute.Value;
                chemmistHistorian.Add(question, answerText);
                historyQuestionsAnswersList.Add(new HistoryQuestionAnswer(question, answerText.AnswerText));
            }//for

            filterDictionary = new Dictionary<int, string>();
            IEnumerable<XElement> firedRules;
            // Rule items are gathered from the whole document, not only from CHEMMIST.
            // ToDictionary would throw on a repeated id.
            XElement element = XElement.Parse(doc.ToString());
            firedRules = from el in element.Descendants(RULEITEM_TAG) select el; //select all FiredRuleTag
            // With no rule items, the empty dictionary created above is kept.
            if (firedRules.Count<XElement>() == 0) return;
            filterDictionary = firedRules.ToDictionary(x => (int)x.Attribute(RULEITEM_ID), x => (string)x.Attribute(RULEITEM_FIRED));
        } //refreshFromSavedXMLData

        /// <summary>
        /// Gives an empty history, no recorded rules and index 0; scores and flags are left to
        /// resetAllParameters.
        /// </summary>
        private void setDefaultParameters()
        {
            chemmistHistorian = new OrderedDictionary();
            filterDictionary = new Dictionary<int, string>();
            historyQuestionsAnswersList = new HistoryQuestionsAnswers();
            currentQuestionIndex = 0;
        }//setDefaultParameters
        #endregion

        #region SAVE DATA

        /// <summary>
        /// Replaces the CHEMMIST element of the user data file with the current session. The old
        /// element is removed and the file is saved once before the new element is built, so
        /// between the two saves the file holds no session.
        /// </summary>
        private void saveDatatoXML()
        {
            string p_UserData = CommonGuiData.WiserUser.userData.UserDataFilePath;
            XDocument doc = XDocument.Load(p_UserData);

            if (doc.Root.Element(CHEMMIST_TAG) != null)
            {
                doc.Root.Element(CHEMMIST_TAG).Remove();
                doc.Save(p_UserData);
            }

            //Root
            doc.Root.Add(new XElement(CHEMMIST_TAG));

            //filtermap
            XElement filters = new XElement(RULESFIRED_TAG, from x in filterDictionary select new XElement(RULEITEM_TAG, new XAttribute(RULEITEM_ID, x.Key), new XAttribute(RULEITEM_FIRED, x.Value)));
            doc.Root.Element(CHEMMIST_TAG).Add(filters);

            //chemmistHistorian
            XElement qaList = new XElement(HISTORY_TAG);
            // Written in history order so that refreshFromSavedXMLData restores the same order.
            IDictionaryEnumerator questionEnum = chemmistHistorian.GetEnumerator();
            while (questionEnum.MoveNext())
            {
                qaList.Add(new XElement("QuestionItem", new XAttribute("question", questionEnum.Key), new XAttribute("answer", ((ChemmistAnswerIDText)questionEnum.Value).AnswerText)));
            }//while
            doc.Root.Element(CHEMMIST_TAG).Add(qaList);

            // The saved index is where the session resumes; doesChemmistExistInXml treats 0 as no
            // session.
            doc.Root.Element(CHEMMIST_TAG).Add(new XElement(CURRENTINDEX, new XAttribute("value", currentQuestionIndex)));

            doc.Save(p_UserData);
        }//saveDatatoXML
        #endregion SAVE DATA

        #region UPDATE VIEW
        /// <summary>
        /// Records the clicked button's text as the answer to the current question and advances.
        /// The answer index passed on is always 0, so only the text identifies the answer. The
        /// session is saved after every click, including clicks made after the decision ended.
        /// </summary>
        private void ButtonAns_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;            
            Console.Out.WriteLine("ButtonAns_Click: " + btn.Content);
            int answerIndex = 0;
            string answerText = btn.Content.ToString();            
            if (clickedHistoryItem)
            {
                // After a history click, the revisited question and all later answers are dropped
                // first; otherwise adding that question again would throw on its existing key.
                // Clearing filterDictionary lets calResults rebuild rule outcomes from the
                // shortened history. Example: with history A, B, C, D, a click on C leaves A, B,
                // and the new answer makes it A, B, C.
                removeAllAfterQuestion(currentChemmistQuestion.Question);
                clickedHistoryItem = false;
                filterDictionary.Clear();
                nextQuestion(currentChemmistQuestion.Question, answerIndex, answerText);
                setQuestionProgress();
                // When the answer ended the decision, currentQuestionIndex was not moved, so this
                // re-selects the question just answered and the done view covers it.
                currentChemmistQuestion = questionFlowList[currentQuestionIndex];               
                updateView();
                if (end_of_Decision)
                {
                    showDoneText(true);
                }
            }//if
            else
            {
                if (!end_of_Decision)
                {
                    nextQuestion(currentChemmistQuestion.Question, answerIndex, answerText);
                    setQuestionProgress();
                    currentChemmistQuestion = questionFlowList[currentQuestionIndex];
                    updateView();
                }//if
                else
                {
                    showDoneText(true);
                }//else
            }
            saveDatatoXML();
        }//ButtonAns_Click

        /// <summary>
        /// Keeps only the answers given before the question, compared case-insensitively, and
        /// builds fresh collections that replace both the history and its view list. The matched
        /// entry and all later ones are dropped; with no match every entry is kept. The old view
        /// list is cleared first, so the history view stays empty until setListViewItemSource binds
        /// the new list.
        /// </summary>
        private void removeAllAfterQuestion(string question)
        {
            Boolean removeFlag = false;
            IDictionaryEnumerator questionEnum = chemmistHistorian.GetEnumerator();
            int count = 0;
            OrderedDictionary tmpOrdDictionary = new OrderedDictionary();
            historyQuestionsAnswersList.Clear();
            HistoryQuestionsAnswers tmpHistoryqaList = new HistoryQuestionsAnswers();

            for (int i = 0; i < chemmistHistorian.Count; i++)
            {
                if (!removeFlag)
                {
                    questionEnum.MoveNext();
                    if (((string)questionEnum.Key).Equals(question, StringComparison.InvariantCultureIgnoreCase))
                    {
                        removeFlag = true;
                        count = i;
                        break; //we have our selected item so start removal process
                    }
                    else
                    {
                        tmpOrdDictionary.Add(questionEnum.Key, questionEnum.Value);
                        tmpHistoryqaList.Add(new HistoryQuestionAnswer((string)questionEnum.Key, ((ChemmistAnswerIDText)questionEnum.Value).AnswerText));
                    }
                }
                else
                {
                    chemmistHistorian.RemoveAt(count);
                    tmpHistoryqaList.RemoveAt(count);
                }//else
            }//for
            chemmistHistorian = tmpOrdDictionary;
            historyQuestionsAnswersList = tmpHistoryqaList;
        }//removeAllAfterQuestion

        /// <summary>
        /// True hides the question panel, answer buttons and detail label and shows the done label;
        /// false reverses this.
        /// </summary>
        private void showDoneText(Boolean diagnosticsDone)
        {
            if (diagnosticsDone)
            {
                questionNimageStackPanel.Visibility = Visibility.Collapsed;
                StackPanelButtons.Visibility = Visibility.Collapsed;
                DoneLabel.Visibility = Visibility.Visible;
                labelQuestionDetail.Visibility = Visibility.Collapsed;
            }//if

            else
            {
                questionNimageStackPanel.Visibility = Visibility.Visible;
                StackPanelButtons.Visibility = Visibility.Visible;
                DoneLabel.Visibility = Visibility.Collapsed;
                labelQuestionDetail.Visibility = Visibility.Visible;
            }//else
        }//showDoneText

        /// <summary>
        /// Updates the chemmist view window
        /// </summary>
        private void updateView()
        {                        
            labelQuestion.Content = currentChemmistQuestion.Question + "?";
            labelQuestionDetail.Content = currentChemmistQuestion.Details;
            labelQuestionDetail.Visibility = Visibility.Visible;
            mButtonAns0.Content = currentChemmistQuestion.AnswerList[0];
            mButtonAns1.Content = currentChemmistQuestion.AnswerList[1];
            mButtonAns2.Content = currentChemmistQuestion.AnswerList[2];
            // The fourth button shows only for exactly four answers; questions must have at least
            // three.
            if (currentChemmistQuestion.AnswerList.Count == 4)
            {
                mButtonAns3.Content = currentChemmistQuestion.AnswerList[3];
                mButtonAns3.Visibility = Visibility.Visible;
            }
            else
            {
                mButtonAns3.Visibility = Visibility.Collapsed;
            }

            // Scores are formatted with one decimal and drawn at ten times their value: a score of
            // 4.5 shows "4.5" and sets its bar to 45 percent.
            int prog_multiplier = 10; //for the new progress bars
            mProgressBarIrritantgas.syndromeProgressValueLabel.Content = string.Format("{0:0.0}", irritantGasScore);
            mProgressBarIrritantgas.progressBar.SetPercent(irritantGasScore*prog_multiplier);
            mProgressBarAcuteSolvent.syndromeProgressValueLabel.Content = string.Format("{0:0.0}", solventScore);
            mProgressBarAcuteSolvent.progressBar.SetPercent(solventScore*prog_multiplier);
            mProgressBarKnockdown.syndromeProgressValueLabel.Content = string.Format("{0:0.0}", knockdownScore);
            mProgressBarKnockdown.progressBar.SetPercent(knockdownScore*prog_multiplier);
            mProgressBarPesticide.syndromeProgressValueLabel.Content = string.Format("{0:0.0}", pesticideScore);
            mProgressBarPesticide.progressBar.SetPercent(pesticideScore*prog_multiplier);
            
            // Visibility is reset to the question view on each update and switched to the done
            // view only while the decision has ended.
            showDoneText(false);
            if (end_of_Decision)
            {
                showDoneText(true);
            }
            // Only the Progress name is announced, once per update.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Progress"));
            }
        }//updateView
        #endregion UPDATE VIEW

        #region QUESTIONS and HISTORY
        /// <summary>
        /// Does nothing once the decision has ended. Otherwise the order matters: the answer is
        /// recorded first so setQuestionProgress counts it and sets the color limit that calResults
        /// reads, and the scores are computed before determineNextQuestion moves on.
        /// </summary>
        private void nextQuestion(String question, int answerIndex, String answerText)
        {

            if (checkInputCurrentQuestion(question, answerIndex, answerText))
            {
                setQuestionProgress(); 
                calResults();
                determineNextQuestion();
            }//if
        }//nextQuestion

        /// <summary>
        /// Ends the decision when diagnose_new finds no next question, and recomputes the scores
        /// for that final state.
        /// </summary>
        private void determineNextQuestion()
        {
            if (!end_of_Decision)
            {
                if (diagnose_new()) return;
                else
                {
                    Console.Out.WriteLine("determineNextQuestion: end_of_Decision = true");
                    end_of_Decision = true;
                    calResults();  
                }//else
            }//if
        }//determineNextQuestion

        /// <summary>
        /// Determines the next question and sets the currentQuestionIndex in the 
        ///  Chemmist object to the index of the next question
        /// </summary>
        private Boolean diagnose_new()
        {
            int count = -1;
            int arraySize = questionFlowList.Count;
            // Locates the current question by text in the flow and then searches only the
            // questions after it. If "State of Alertness" has not been answered yet, no next
            // question is chosen and the decision ends.
            for (int i = 0; i < arraySize; i++)
            {
                ChemmistQuestionOLD aCQ = questionFlowList[i];
                if (aCQ.Question.Equals(currentChemmistQuestion.Question, StringComparison.InvariantCultureIgnoreCase))
                {
                    Console.Out.WriteLine("diagnose_new: Count = " + i);
                    Console.Out.WriteLine("diagnose_new: current quesiton " + currentChemmistQuestion.Question);
                    Console.Out.WriteLine("diagnose_new: " + chemmistHistorian + " values=" + chemmistHistorian.Values);

                    //check if patient is unconscious - look in history
                    String question = "State of Alertness";
                    ChemmistAnswerIDText alertnessAnswer = (ChemmistAnswerIDText)chemmistHistorian[question];
                    if (alertnessAnswer != null)
                    {
                        String answer = alertnessAnswer.AnswerText;
                        // An unconscious patient is asked only flow questions tagged SIGN or
                        // SIGN_UNCONSCIOUS; every other question is skipped.
                        if (answer.Equals("Unconscious", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Console.Out.WriteLine("diagnose_new(): patient is unconscious");
                            for (int j = i + 1; j < arraySize; j++)
                            {
                                ChemmistQuestionOLD aCM = questionFlowList[j];
                                if (aCM.SignOrSymptom.Equals("SIGN", StringComparison.InvariantCultureIgnoreCase) ||
                                    aCM.SignOrSymptom.Equals("SIGN_UNCONSCIOUS", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    Console.Out.WriteLine("diagnose_new(): FOUND A Next !!!SIGN!!! questions = " + aCM.Question);
                                    count = j;
                                    currentQuestionIndex = count;
                                    return true;
                                }//if
                            }//for
                        }//if
                        else
                        {
                            Console.Out.WriteLine("diagnose_new(): patient is Conscious");
                            // A conscious patient skips questions tagged SIGN_UNCONSCIOUS and any
                            // question that checkSpecialCase rules out. Example: with Wheezing
                            // answered Yes, a following "Shortness of Breath" is passed over for
                            // the question after it.
                            for (int j = i + 1; j < arraySize; j++)
                            {
                                var aCM = questionFlowList[j];
                                if (!checkSpecialCase(aCM.Question) &&
                                    !aCM.SignOrSymptom.Equals("SIGN_UNCONSCIOUS", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    Console.Out.WriteLine("diagnose_new(): Next Question = " + aCM.Question);
                                    currentQuestionIndex = j;
                                    return true;
                                }//if
                            }//for
                        }//else
                    }//if
                }//if
            }//for
            // Reached when the current question is not in the flow, alertness is unanswered, or no
            // later question qualifies.
            return false;
        }//diagnose_new

        /// <summary>
        /// True only for "Shortness of Breath" when "Wheezing" is recorded as Yes. A missing
        /// Wheezing answer gives false, because the OrderedDictionary indexer returns null for an
        /// absent key.
        /// </summary>
        private Boolean checkSpecialCase(String testQuestion)
        {
            ChemmistAnswerIDText wheezing = (ChemmistAnswerIDText)chemmistHistorian["Wheezing"];
            if (wheezing == null) return false;
            String wheezingAnswer = wheezing.AnswerText;
            if (wheezingAnswer.Equals("Yes", StringComparison.InvariantCultureIgnoreCase) &&
                testQuestion.Equals("Shortness of Breath", StringComparison.InvariantCultureIgnoreCase))
            {
               Console.Out.WriteLine("a wheezing patient has shortness of breath so skip SOB");
                return true;
            }
            else
            {
                return false;
            }
        }//checkSpecialCase

        /// <summary>
        /// Records the answer to the current question in the history, unless the decision has ended.
        /// </summary>
        private Boolean checkInputCurrentQuestion(String question, int answerIndex, String answerText)
        {
            // Add throws if the question is already recorded, so each question is stored once
            // unless removeAllAfterQuestion dropped it first.
            if (end_of_Decision) return false;
            ChemmistAnswerIDText answer = new ChemmistAnswerIDText();
            answer.AnswerID = answerIndex;
            answer.AnswerText = answerText;
            chemmistHistorian.Add(question, answer);
            historyQuestionsAnswersList.Add(new HistoryQuestionAnswer(question, answerText));
            // Re-binding points the history view at the current list, which removeAllAfterQuestion
            // may have just replaced.
            setListViewItemSource();
            return true;
        }//checkInputCurrentQuestion

        /// <summary>
        /// Calculates syndrome likelihoods based on the answers to the questions in the current quick search.
        /// </summary>
        private void calResults()
        {
            int ruleCount = 0;
            // Each syndrome starts at a 0.1 baseline; the scores stay 0 unless a counted rule
            // raises at least one syndrome.
            double syndrome1 = 0.1, syndrome2 = 0.1, syndrome3 = 0.1, syndrome4 = 0.1;
            double totalRuleMultipliers = 0.0;
            
            logger.Info("Enter CalcResults");
            int rlArraySize = ruleList.Count;

            // First pass: every rule the history satisfies is recorded in filterDictionary. A rule
            // with more questions suppresses matching smaller rules: a two-question rule sets to
            // "N" the one-question rules that share a question with it, and a larger rule sets to
            // "N" the two-question rules whose both questions it contains. Suppression reaches
            // only rules already in filterDictionary when the larger rule is processed.
            for (int i = 0; i < rlArraySize; ++i)
            {
                ChemmistRules aCR = ruleList[i];

                if (aCR.testFromAllQuestion(chemmistHistorian))
                {
                    int qlArraySize = aCR.QuestionList.Count;
                    if (qlArraySize == 2)
                    {
                        removeDuplicateSignSymptomsForRuleIndex(i, 1);
                    }
                    else if (qlArraySize > 2)
                    {
                        removeDuplicateSignSymptomsForRuleIndex(i, 2);
                    }
                    else
                    {
                        String val; //no need to use return outcome
                        // A one-question rule is added as "Y" only when absent, so an earlier "N"
                        // for it stands.
                        if (!filterDictionary.TryGetValue(aCR.RuleId, out val))
                        {
                            logger.Info("CalcResults: adding to filterMap 1 question rule id=" + aCR.RuleId); 
                            filterDictionary[aCR.RuleId] = "Y"; //fire rule (check again later)
                        }
                    }//else

                    // Once any recorded rule has ConfidenceOthers below the threshold, each
                    // satisfied rule at or above it is switched to "N", even one just added as
                    // "Y".
                    if(checkQuestionThreshold() && aCR.ConfidenceOthers >= confidenceOthersThreshold)
                    {
                        logger.Info("CalcResults: adding to filterMap 2 question rule id=" + aCR.RuleId); 
                        filterDictionary[aCR.RuleId] = "N";
                    }//if
                
                    // Each satisfied rule can recolor the bars, so the last satisfied rule in
                    // ruleList decides the color.
                    changeProgBarColorForRuleIndex(i);

                }//if
            }//for

            //calculate syndrome likelood for all syndromes
            foreach (KeyValuePair<int, String> filterPair in filterDictionary)
            {
                // Second pass: only "Y" rules count. Each adds its positive confidences, divided
                // by 10 and weighted by its multiplier, to the syndromes, and adds its multiplier
                // to the total.
                ChemmistRules aCR = findRule(filterPair.Key);
                string outcome = filterPair.Value;
                if (outcome.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                {
                    //update totalRuleCount
                    ruleCount++;
                    logger.Info("calcResult: total ruled fired count = " + ruleCount); 

                    //update total SyndromeLikelihoods
                    if(aCR.ConfidenceKnockdown > 0)
                        syndrome1 += ((aCR.ConfidenceKnockdown/10D) * aCR.multiplier());
                    if(aCR.ConfidencePesticide > 0)
                        syndrome2 += ((aCR.ConfidencePesticide/10D) * aCR.multiplier());
                    if(aCR.ConfidenceSolvent > 0)
                        syndrome3 += ((aCR.ConfidenceSolvent/10D) * aCR.multiplier());
                    if(aCR.ConfidenceIrritantgas > 0)
                    {
                        syndrome4 += ((aCR.ConfidenceIrritantgas / 10D) * aCR.multiplier());
                    }
                    totalRuleMultipliers += aCR.multiplier();
                }
            }//foreach
            
            // If all four are still at the baseline, no counted rule had a positive confidence,
            // and the scores are cleared instead of divided. Otherwise each score is a
            // multiplier-weighted average. Example: a single "Y" rule with ConfidenceKnockdown 80,
            // other confidences 0 and multiplier 2 gives knockdown (0.1 + 8 × 2) / 2 = 8.05, and
            // 0.1 / 2 = 0.05 for the other three.
            if ((syndrome1 == 0.1) && (syndrome2 == 0.1) && (syndrome3 == 0.1) && (syndrome4 == 0.1))
            {
                int entryCount = chemmistHistorian.Count;
                knockdownScore = 0;
                pesticideScore = 0;
                solventScore = 0;
                irritantGasScore = 0;
            }
            else
            {
                knockdownScore = (syndrome1 / totalRuleMultipliers);
                pesticideScore = (syndrome2 / totalRuleMultipliers);
                solventScore = (syndrome3 / totalRuleMultipliers);
                irritantGasScore = (syndrome4 / totalRuleMultipliers);
            }//else
            logger.Info("knockdown=" + knockdownScore + ", pesticide=" + pesticideScore + ",acute=" + solventScore + ",irritantgas=" + irritantGasScore + "!!!!!");
        }//calResults

        /// <summary>
        /// Locates the chemmist rule associated with rule_id
        /// </summary>
        /// <param name="ruleId"></param>
        /// <returns></returns>
        private ChemmistRules findRule(int ruleId)
        {
            // Linear search by id; returns null when no rule in ruleList has the id, as for a
            // restored id absent from it.
            foreach (var rl in ruleList)
            {
                if (rl.RuleId == ruleId)
                {
                    return rl;
                }//if
            }//foreach

            return null;
        }//findRule
                        
        /// <summary>
        /// Chooses the bar style from this rule's ConfidenceOthers and the number of answers. Below
        /// the threshold the style is blue from numQuestionsB4ColorChange answers on and
        /// blue-violet before that. At or above it, the style is light gray only before that count
        /// and after a history click. In every other case currentColor keeps its previous style;
        /// for example, on the unconscious path a low-others rule with 5 answers gives blue-violet.
        /// </summary>
        private void changeProgBarColorForRuleIndex(int ruleIndex)
        {
            ChemmistRules aCR = ruleList[ruleIndex];
            int totalAnswered =  chemmistHistorian.Count;
            if (aCR.ConfidenceOthers < confidenceOthersThreshold && totalAnswered >= numQuestionsB4ColorChange)
            {
                currentColor = (Style)FindResource("PBCOLOR_BLUE");
            }//if
            else if (aCR.ConfidenceOthers < confidenceOthersThreshold && totalAnswered < numQuestionsB4ColorChange)
            {
                currentColor = (Style)FindResource("PBCOLOR_BLUEVIOLET");
            }//if
            else if (totalAnswered < numQuestionsB4ColorChange && clickHistoryItemChangeColor)
            {
                currentColor = (Style)FindResource("PBCOLOR_LIGHTGRAY");
            }//else if

            setAllProgressBarColor(currentColor);
        }//changeProgBarColorForRuleIndex

        private void setAllProgressBarColor(Style currentColor)
        {
            // Falls back to light gray when no style has been chosen. The parameter shadows the
            // field, so the field itself stays null in that case.
            currentColor = (currentColor == null) ? (Style)FindResource("PBCOLOR_LIGHTGRAY") : currentColor;
            mProgressBarPesticide.progressBar.Style = currentColor;
            mProgressBarAcuteSolvent.progressBar.Style = currentColor;
            mProgressBarIrritantgas.progressBar.Style = currentColor;
            mProgressBarKnockdown.progressBar.Style = currentColor;
        }//setAllProgressBarColor

        private Boolean checkQuestionThreshold()
        {
            // True as soon as any recorded rule, "Y" or "N", has ConfidenceOthers below the
            // threshold; false for an empty filterDictionary.
            Boolean lessThan50 = false;
            int total = filterDictionary.Count;
            foreach (KeyValuePair<int, String> filterPair in filterDictionary)
            {
                ChemmistRules aCR = findRule(filterPair.Key);
                if (aCR.ConfidenceOthers < confidenceOthersThreshold)
                {

                    logger.Info("We have a filtermap less than 50");
                    lessThan50 = true;
                    break;
                }//if
            }//foreach			
            return lessThan50;
        }//checkQuestionThreshold

        /// <summary>
        /// Compares the list of questions asked to see if there are duplicate questions matching those asked
        /// </summary>
        /// <param name="ruleIndex"></param>
        /// <param name="sCount"></param>
        private void removeDuplicateSignSymptomsForRuleIndex(int ruleIndex, int sCount)
        {
            // sCount is the question count of the smaller rules to suppress, and also how many of
            // their questions must appear in this rule.
            ChemmistRules aCR = ruleList[ruleIndex];
            Console.Out.WriteLine("calcResults: Rule id =" + aCR.RuleId);
            List<ChemmistRules> chemResultMatch = new List<ChemmistRules>();
            
            // Matches are collected first and written after the loop, because assigning to
            // filterDictionary while enumerating it would invalidate the enumerator.
            foreach (KeyValuePair<int, String> filterPair in filterDictionary)
            {
                int matchCount = 0;
                ChemmistRules otherRule = findRule(filterPair.Key);
                // Only rules with exactly sCount questions are compared, so this rule, which has
                // more, is never matched against itself.
                if (otherRule.QuestionList.Count == sCount)
                {
                    for (int i = 0; i < otherRule.QuestionList.Count; i++)
                    {
                        for (int j = 0; j < aCR.QuestionList.Count; j++)
                        {
                            string otherRuleQuestion = otherRule.QuestionList[i];
                            string aCRQuestion = aCR.QuestionList[j];                            
                            if (otherRuleQuestion.Equals(aCRQuestion, StringComparison.InvariantCultureIgnoreCase))
                            {
                                matchCount++;                                
                                if (matchCount == sCount)
                                {
                                    chemResultMatch.Add(otherRule);
                                    break;
                                }//if
                            }//if
                        }//for
                    }//for
                }//if
            }//foreach

            //fire rule (check again later)
            for (int i = 0; i < chemResultMatch.Count; i++)
            {
                ChemmistRules tmpCR = chemResultMatch[i];
                Console.Out.WriteLine("Setting rule=" + tmpCR.RuleId + " to No");                
                filterDictionary[tmpCR.RuleId] = "N";
            }//for

            // The rule itself is added as "Y" only if not yet recorded, so an earlier "N" for it
            // is kept.
            if (!filterDictionary.ContainsKey(aCR.RuleId))
            {
                Console.Out.WriteLine("CalcResults:adding to filterMap >2 question rule  " + aCR.RuleId); 
                filterDictionary[aCR.RuleId] = "Y";
            }//if
        }//removeDuplicateSignSymptomsForRuleIndex

        /// <summary>
        /// Creates the progress bar maximums based on the number of possible questions the user can see.
        /// </summary>
        private void createQuestionProgress()
        {
            //check if patient is unconscious - look in history
            String question = "State of Alertness";
            // Runs only when setQuestionProgress finds bShowQuestioningStatus set, so an alertness
            // answer given after that does not change the limits until the next reset.
            ChemmistAnswerIDText alertnessAnswer = (ChemmistAnswerIDText)chemmistHistorian[question];
            if(alertnessAnswer != null)
            {
                String answer = alertnessAnswer.AnswerText;
                if (answer.Equals("Unconscious", StringComparison.InvariantCultureIgnoreCase))
                {
                    maxQuestions = 11;
                    numQuestionsB4ColorChange = 7;
                    return;
                }//if
            }//if
            
            // Without an unconscious answer, the cap is 14, or 15 when exactly 15 answers are
            // already recorded, and the color changes from 10 answers.
            maxQuestions = (chemmistHistorian.Count == 15) ? 15 : 14;           
            numQuestionsB4ColorChange = 10;
        }//createQuestionProgress

        /// <summary>
        /// Sets the progress bar value based on number of questions answered.
        /// </summary>
        private void setQuestionProgress()
        {
            Console.Out.WriteLine("Enter setQuestionProgress question count=" + chemmistHistorian.Count + "max question=" + maxQuestions);
            
            if (bShowQuestioningStatus)
            {
                createQuestionProgress();
                bShowQuestioningStatus = false;
            }
            // Example: 7 answers on a 14-question path give 0.5, which Progress reports as 50.
            questioningProgress = ((double)chemmistHistorian.Count) / maxQuestions;
            statusProgressBar.Maximum = maxQuestions;                
            statusProgressBar.Value = chemmistHistorian.Count;
        }//setQuestionProgress
        #endregion QUESTIONS and HISTORY

        #region HISTORY

        /// <summary>
        /// Resets the application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetButton_Click(object sender, RoutedEventArgs e)
        {
            refreshChemmist();
        }//resetButton_Click

        /// <summary>
        /// Returns to an empty session at the first question, sets the bars to light gray and saves
        /// that state, so a later doesChemmistExistInXml reports no session.
        /// </summary>
        private void refreshChemmist()
        {
            resetAllParameters();
            if (chemmistHistorian != null) chemmistHistorian.Clear();
            historyQuestionsAnswersList.Clear();
            setListViewItemSource();
            filterDictionary.Clear();
            currentQuestionIndex = 0;
            currentChemmistQuestion = questionFlowList[currentQuestionIndex];
            currentColor = (Style)FindResource("PBCOLOR_LIGHTGRAY");
            setAllProgressBarColor(currentColor);

            if ((statusProgressBar != null) && (chemmistHistorian != null))
            {
                statusProgressBar.Value = chemmistHistorian.Count;
            }
            updateView();
            saveDatatoXML();
        }//refreshChemmist

        private void setListViewItemSource()
        {
            mHistoryListView.ItemsSource = historyQuestionsAnswersList;
        }//setListViewItemSource        
        #endregion HISTORY

        #region CLEAN

        /// <summary>
        /// Clears the decision state, scores and progress and sets bShowQuestioningStatus so the
        /// progress limits are recomputed. The history, filterDictionary, currentQuestionIndex and
        /// bar color are left as they are.
        /// </summary>
        private void resetAllParameters()
        {
            end_of_Decision = false;
            maxQuestions = 0;
            numQuestionsB4ColorChange = 0;
            bShowQuestioningStatus = true;
            clickHistoryItemChangeColor = false;
            clickedHistoryItem = false;
            knockdownScore = 0;
            pesticideScore = 0;
            solventScore = 0;
            irritantGasScore = 0;
            questioningProgress = 0;
        }//resetAllParameters
        #endregion CLEAN

        #region SELECT HISTORY

        /// <summary>
        /// Navigates to the question and choice selected in the history.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistoryItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = mHistoryListView.SelectedIndex;
            // An index of -1 means nothing is selected and is ignored.
            if (mHistoryListView.SelectedIndex > -1)
            {
                // The flag lets changeProgBarColorForRuleIndex fall back to light gray for early
                // answers to rules with high others confidence.
                clickHistoryItemChangeColor = true;
                fromHistorygotoQuestionIndex(index);
            }//if
        }//HistoryItem_SelectionChanged

        /// <summary>
        /// Retrieves the QuestionFlow Object index for that question
        /// </summary>
        /// <param name="index"></param>
        private void fromHistorygotoQuestionIndex(int index)
        {
            // Only moves to the question. The history is shortened when the next answer is
            // clicked, because clickedHistoryItem tells ButtonAns_Click to truncate first.
            // Clearing end_of_Decision lets that answer be recorded.
            clickedHistoryItem = true; //flag that we clicked a history item
            end_of_Decision = false;
            ICollection keys = chemmistHistorian.Keys;
            // The selected row maps to the same position in chemmistHistorian because the view
            // list is kept in the same order.
            String[] chemmistHistorianArray = new string[chemmistHistorian.Count];
            keys.CopyTo(chemmistHistorianArray, 0);
            int arrayIndex = questionObjectIndexForQuestion(chemmistHistorianArray[index]);
            currentQuestionIndex = arrayIndex;
            currentChemmistQuestion = questionFlowList[currentQuestionIndex];
            updateView();
        }//fromHistorygotoQuestionIndex

        /// <summary>
        /// Returns the first flow position whose question matches case-insensitively, or
        /// questionFlowList.Count when none does.
        /// </summary>
        private int questionObjectIndexForQuestion(String quest)
        {
            int count = 0;
            foreach (ChemmistQuestionOLD aCQ in questionFlowList)
            {
                if (quest.Equals(aCQ.Question, StringComparison.InvariantCultureIgnoreCase))
                {
                    return count;
                }
                count++;
            }//foreach

            return count;
        }//questionObjectIndexForQuestion

        #endregion SELECT HISTORY

        #region CHEMM STUFF

        private void Open_KnockDownInfo(object sender, RequestNavigateEventArgs e)
        {
            // Each syndrome link opens a fixed reference page through the mediator, so Mediator
            // must be set before a link is clicked.
            Mediator.ShowReferenceDoc(ReferenceFactory.Instance.CreateDocument("chemm_bloodagents.htm"));
        }

        private void Open_PesticideInfo(object sender, RequestNavigateEventArgs e)
        {
            Mediator.ShowReferenceDoc(ReferenceFactory.Instance.CreateDocument("chemm_nerveagents.htm"));
        }

        private void Open_AcuteSolventInfo(object sender, RequestNavigateEventArgs e)
        {
            Mediator.ShowReferenceDoc(ReferenceFactory.Instance.CreateDocument("chemm_acutesolvent.htm"));
        }//Open_AcuteSolventInfo

        private void Open_IrritantGasInfo(object sender, RequestNavigateEventArgs e)
        {
            Mediator.ShowReferenceDoc(ReferenceFactory.Instance.CreateDocument("chemm_lungagents.htm"));
        }
        #endregion CHEMMSTUFF

        #region CHEMMIST DISCLAIMER
        /// <summary>
        /// Shows the chemmist disclaimer window the first time the chemmist is shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChemmistDisclaimer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Checks the control's own Visibility property, not the event's new value. The modal
            // dialog is shown at most once per instance.
            bool isVisibleNow = ((sender as System.Windows.Controls.UserControl).Visibility == System.Windows.Visibility.Visible);
            if (isVisibleNow && !hasDisclaimerBeenShown)
            {
                var disclaimerWindow = new ChemmistDisclaimer(this);
                disclaimerWindow.Owner = System.Windows.Window.GetWindow(this);
                disclaimerWindow.ShowDialog();
                hasDisclaimerBeenShown = true;

                // The session is saved after the dialog closes.
                saveDatatoXML();
            }//if
        } //ChemmistDisclaimer_IsVisibleChanged
        #endregion

        /// <summary>
        /// The four syndromes, numbered as their rows in chemmist_syndrome.
        /// </summary>
        public enum SyndromeId
        {
            Knockdown = 1,
            Pesticide = 2,
            AcuteSolvent = 3,
            IrritantGas = 4
        }

        /// <summary>
        /// The current score of a syndrome, as its bar shows it.
        /// </summary>
        public double getSyndromeValue(SyndromeId syndrome)
        {
            // Enum values outside the four defined ones give 0.
            switch (syndrome)
            {
                case SyndromeId.Knockdown: return knockdownScore;
                case SyndromeId.Pesticide: return pesticideScore;
                case SyndromeId.AcuteSolvent: return solventScore;
                case SyndromeId.IrritantGas: return irritantGasScore;
            }
            return 0;
        }

        /// <summary>
        /// The answers given so far, in order, as the database answers of their questions.
        /// </summary>
        public List<ChemmistAnswer> History
        {
            get
            {
                // Each recorded answer is matched to its question in allQuestionList by text, then
                // to that question's answers with the same text, ignoring case. An entry can
                // therefore contribute no answers or several. A new list is built on each read.
                List<ChemmistAnswer> history = new List<ChemmistAnswer>();
                IDictionaryEnumerator questionEnum = chemmistHistorian.GetEnumerator();
                while (questionEnum.MoveNext())
                {
                    string questionText = (string)questionEnum.Key;
                    string answerText = ((ChemmistAnswerIDText)questionEnum.Value).AnswerText;
                    ChemmistQuestionOLD question = allQuestionList.Find(q => q.Question.Equals(questionText, StringComparison.InvariantCultureIgnoreCase));
                    history.AddRange(ChemmistAnswer.FindByQuestionId(question.QuestionId).Where(a => a.AnswerText.Equals(answerText, StringComparison.InvariantCultureIgnoreCase)));
                }
                return history;
            }
        }

        /// <summary>
        /// The resource key of the style the syndrome bars have now (light gray until a rule colors them).
        /// </summary>
        public string ProgressStyleKey
        {
            get
            {
                // Compares by reference with the looked-up resources, so any other style,
                // including null before a style is chosen, reports light gray.
                if (currentColor == TryFindResource("PBCOLOR_BLUE")) return "PBCOLOR_BLUE";
                if (currentColor == TryFindResource("PBCOLOR_BLUEVIOLET")) return "PBCOLOR_BLUEVIOLET";
                return "PBCOLOR_LIGHTGRAY";
            }
        }

        /// <summary>
        /// Answers given, in percent of the questions the patient's path can ask.
        /// </summary>
        public double Progress
        {
            get { return questioningProgress * 100; }
        }

        /// <summary>
        /// Raised for "Progress" each time the view is updated, so the history and syndrome views follow.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public PrintChemmist CreatePrintPreview()
        {
            // Hands the history dictionary and the four current scores to the preview.
            PrintChemmist ret = new PrintChemmist();
            ret.SetPrintContent(chemmistHistorian, knockdownScore, pesticideScore, solventScore, irritantGasScore);
            return ret;
        }

        public bool CanPrint
        {
            get
            {
                return true;
            }
        }

        internal void Print()
        {
            // Shows a new print preview of the current session.
            PrintChemmist previewWindow = CreatePrintPreview();
            if (previewWindow == null) return;
            previewWindow.ShowPrintPreview();
        }
    }//Chemmist
}
