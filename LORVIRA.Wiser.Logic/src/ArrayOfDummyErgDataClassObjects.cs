/*
 * Holds two fixed, in-memory lists of sample ERG entries, each entry pairing an id, a guide number
 * and a material name. The constructor fills both lists through the two populate methods, and the
 * read-only properties hand out the same ArrayList instances. The numeric list puts the entries
 * with id -1 first and then orders the rest by ascending id. The alphabetic list is ordered by
 * name from start to end, and it holds every numeric entry plus six more ids.
 */
using System.Collections;

namespace LORVIRA.Wiser.Logic
{	
	public class ArrayOfDummyErgDataClassObjects
	{
        /// <summary>
        /// Untyped list whose elements are DummyErgDataClass objects, so readers must cast each
        /// item back from object.
        /// </summary>
        private ArrayList numericList = new ArrayList();
        private ArrayList alphabeticList = new ArrayList();

		/// <summary>
		/// Both lists start empty, so after construction the numeric list holds 14 entries and the
		/// alphabetic list holds 20.
		/// </summary>
		public ArrayOfDummyErgDataClassObjects()
		{

            populateNumericList();            
            populateAlphabeticList();

        }//end constructor

        /// <summary>
        /// Appends rather than replaces, so calling this public method again after construction
        /// adds a second copy of all 14 entries.
        /// </summary>
        public void populateNumericList() {

                numericList.Add(new DummyErgDataClass(-1, 112, "Ammonium nitrate-fuel oil mixtures"));//-1 for pda         
                numericList.Add(new DummyErgDataClass(-1, 158, "Biological agents"));
                numericList.Add(new DummyErgDataClass(-1, 112, "Blasting agent, n.o.s."));
                numericList.Add(new DummyErgDataClass(-1, 112, "Explosive A"));
                numericList.Add(new DummyErgDataClass(-1, 112, "Explosive B"));
                numericList.Add(new DummyErgDataClass(-1, 114, "Explosive C"));
                numericList.Add(new DummyErgDataClass(-1, 112, "Explosives, division 1.1, 1.2, 1.3, 1.5 or 1.6"));
                numericList.Add(new DummyErgDataClass(-1, 114, "Toxins"));
                // From here the ids rise from 1001 to 1005. Two names can share one id, as both
                // acetylene entries use 1001 with guide 116.
                numericList.Add(new DummyErgDataClass(1001, 116, "Acetylene"));
                numericList.Add(new DummyErgDataClass(1001, 116, "Acetylene, dissolved"));
                numericList.Add(new DummyErgDataClass(1002, 122, "Air, Compressed"));
                numericList.Add(new DummyErgDataClass(1003, 122, "Air, refrigerated liquid (cryogenic liquid)"));
                numericList.Add(new DummyErgDataClass(1003, 122, "Air, refrigerated liquid (cryogenic liquid) non-pressurized"));
                numericList.Add(new DummyErgDataClass(1005, 125, "Ammonia, anhydrous"));
                
         }//end method

        /// <summary>
        /// Like the numeric method, this appends, so a repeat call duplicates all 20 entries.
        /// </summary>
        public void populateAlphabeticList(){

            alphabeticList.Add(new DummyErgDataClass(1051, 117, "AC"));
            alphabeticList.Add(new DummyErgDataClass(1956, 126, "Accumulators, pressurized, pneumatic or hydraulic"));                
            alphabeticList.Add(new DummyErgDataClass(1088, 127, "Acetal"));
            alphabeticList.Add(new DummyErgDataClass(1089, 129, "Acetaldehyde"));                
            alphabeticList.Add(new DummyErgDataClass(1841, 171, "Acetaldehyde ammonia"));                    
            alphabeticList.Add(new DummyErgDataClass(2332, 129, "Acetaldehyde oxime"));     
            alphabeticList.Add(new DummyErgDataClass(1001, 116, "Acetylene"));         
            alphabeticList.Add(new DummyErgDataClass(1001, 116, "Acetylene, dissolved"));                
            alphabeticList.Add(new DummyErgDataClass(1002, 122, "Air, Compressed"));           
            alphabeticList.Add(new DummyErgDataClass(1003, 122, "Air, refrigerated liquid (cryogenic liquid)"));                    
            alphabeticList.Add(new DummyErgDataClass(1003, 122, "Air, refrigerated liquid (cryogenic liquid) non-pressurized"));              
            alphabeticList.Add(new DummyErgDataClass(1005, 125, "Ammonia, anhydrous"));            
            // The -1 entries come last here because their names sort after "Ammonia, anhydrous",
            // which keeps the whole list in name order.
            alphabeticList.Add(new DummyErgDataClass(-1, 112, "Ammonium nitrate-fuel oil mixtures"));//-1 for pda 
            alphabeticList.Add(new DummyErgDataClass(-1, 158, "Biological agents"));
            alphabeticList.Add(new DummyErgDataClass(-1, 112, "Blasting agent, n.o.s."));
            alphabeticList.Add(new DummyErgDataClass(-1, 112, "Explosive A"));
            alphabeticList.Add(new DummyErgDataClass(-1, 112, "Explosive B"));
            alphabeticList.Add(new DummyErgDataClass(-1, 114, "Explosive C"));
            alphabeticList.Add(new DummyErgDataClass(-1, 112, "Explosives, division 1.1, 1.2, 1.3, 1.5 or 1.6"));
            alphabeticList.Add(new DummyErgDataClass(-1, 114, "Toxins"));
        }//end method

        
        /**** PUBLIC PROPERTIES ****/                

        public ArrayList NumericList {
            // Returns the field itself, so changes a caller makes to the list are seen by every
            // other holder of this object.
            get { return numericList; }
        }

        public ArrayList AlphabeticList {
            get { return alphabeticList; }
        }

    }//end class
}//end namespace
