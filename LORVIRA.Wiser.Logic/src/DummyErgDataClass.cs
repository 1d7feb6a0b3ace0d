/*
 * Plain data holder for one ERG entry: an id, a guide number and a name. The constructor sets all
 * three, and public properties can change them afterwards.
 */
using System;

namespace LORVIRA.Wiser.Logic
{
	
	public class DummyErgDataClass
	{
        private int guideNumber;        
        private String name;
        /// <summary>
        /// The -1 initializer is always overwritten, since the only constructor assigns id.
        /// </summary>
        private int id = -1;

		public DummyErgDataClass(int id, int guideNum, String name){

            this.id = id;

			guideNumber = guideNum;
            this.name = name;
		
		}//end constructor

        /**** PUBLIC PROPERTIES ****/

        public int ID {
            get { return id; }
            set { id = value; }
        }

		public int GuideNumber {
            get { return guideNumber; }
            set { guideNumber = value; }
        }

        public String Name {
            get { return name; }
            set { name = value; }
        }

	}//end class
}//end namespace
