using System;
using System.Text;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// A run of materials that share exactly the same Table 3 distance rows, together with those
    /// shared rows.
    /// </summary>
    public class ErgTable3FormatGroup
    {
        private List<ErgMaterial> mMaterials;
        private List<ErgTable3> mTable3Info;
        
        public ErgTable3FormatGroup(List<ErgMaterial> materials, List<ErgTable3> table3Info)
        {
            mMaterials = materials;
            mTable3Info = table3Info;
        }

        public List<ErgMaterial> Materials
        {
            get { return mMaterials; }
        }	

        public List<ErgTable3> Table3Info
        {
            get { return mTable3Info; }
        }

        // Generate the Table 3 groups
        public static List<ErgTable3FormatGroup> combineIntoGroups(List<ErgMaterial> materials)
        {
            // This is the same list object as materials, so the Sort below reorders the caller's
            // list and also sets the loop order.
            List<ErgMaterial> materialsToGroup = materials;

            // sort the materials into UN numbers
            materials.Sort();

            // the groups
            List<ErgTable3FormatGroup> groups = new List<ErgTable3FormatGroup>();

            // the current group
            List<ErgMaterial> currentGroup = new List<ErgMaterial>();

            // the current table3 info
            List<ErgTable3> currentTable3 = new List<ErgTable3>();
                

            // loop through the materials and add them to a group
            foreach (ErgMaterial m in materialsToGroup)
            {
                // get the t3 info for this material
                List<ErgTable3> t3 = ErgTable3DAO.FindByID(m.MaterialId);

                // Materials with no Table 3 rows are skipped. They neither join a group nor break
                // the current run.
                if (t3 != null && t3.Count > 0)
                {
                    List<ErgTable3> newTable3 = t3;
                    // now compare the two lists of ergTable3 objects
                    bool eq = compareTable3List(currentTable3, newTable3);
                
                    // if not equal, this starts a new group
                    if (!(eq))
                    {
                    
                        // add the group if we need to
                        if (currentGroup.Count > 0)
                        {
                            // Flushes the run that ended before this material. Only materials next
                            // to each other in sort order can share a group.
                            ErgTable3FormatGroup grp = new ErgTable3FormatGroup(currentGroup, currentTable3);
                            groups.Add(grp);
                        }
                    
                        // start a fresh currentGroup
                        currentGroup = new List<ErgMaterial>();

                        // add this guy to the newGroup
                        currentGroup.Add(m);
                    }
                    else
                    {
                        // add this guy to the current group
                        currentGroup.Add(m);
                    }
                    // save the new table3 info
                    currentTable3 = newTable3;
                }
            }
            
            // add the last group
            if (currentTable3 != null)
            {
                // Flushes the final run. Because currentTable3 is never null here, an input with
                // no Table 3 data still returns one group whose lists are empty.
                ErgTable3FormatGroup grp = new ErgTable3FormatGroup(currentGroup, currentTable3);
                groups.Add(grp);
            }

            return groups;
        }


        /// <summary>
        /// Two lists count as equal only if both are non-empty, have the same length and match row
        /// by row in the same order. An empty list never equals anything, so the first material
        /// with data always starts a group.
        /// </summary>
        private static bool compareTable3List(List<ErgTable3> list1, List<ErgTable3> list2)
        {
            // is either one empty?
            if (list1.Count == 0 || list2.Count == 0)
            {
                return false;
            }

            bool eq = true;

            // compare them element by element
            if (list1.Count == list2.Count)
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    if (!table3DistEqual(list1[i], list2[i]))
                    {
                        eq = false;
                        break;
                    }
                }
            }
            else
            {
                eq = false;
            }

            return eq;
        }

        /// <summary>
        /// Compares the container id and all seven distances. Equals is used, so values of
        /// different types or null distances do not match.
        /// </summary>
        private static bool table3DistEqual(ErgTable3 t1, ErgTable3 t2)
        {
            bool containerTypeEq = (t1.ErgTable3ContainerTypeId == t2.ErgTable3ContainerTypeId);
            bool isolateEq = (t1.IsolateDist != null && t1.IsolateDist.Equals(t2.IsolateDist));
            bool dayLowEq = (t1.ProtDayLow != null && t1.ProtDayLow.Equals(t2.ProtDayLow));
            bool dayModEq = (t1.ProtDayMod != null && t1.ProtDayMod.Equals(t2.ProtDayMod));
            bool dayHighEq = (t1.ProtDayHigh != null && t1.ProtDayHigh.Equals(t2.ProtDayHigh));
            bool nightLowEq = (t1.ProtNightLow != null && t1.ProtNightLow.Equals(t2.ProtNightLow));
            bool nightModEq = (t1.ProtNightMod != null && t1.ProtNightMod.Equals(t2.ProtNightMod));
            bool nightHighEq = (t1.ProtNightHigh != null && t1.ProtNightHigh.Equals(t2.ProtNightHigh));

            return (containerTypeEq && isolateEq && dayLowEq && dayModEq && dayHighEq && nightLowEq && nightModEq && nightHighEq);
        }


        // generates the header for this group.  headerString is a formatted string with placeholders, i.e. "{0} {1}"
        public string generateHeader(string headerString)
        {
            // headerString is formatted once per material and the results are joined with no
            // separator. Any spacing must be part of headerString itself.
            StringBuilder strBuilder = new StringBuilder();
            foreach (ErgMaterial m in mMaterials)
            {
                strBuilder.Append(string.Format(headerString, m.UnNumber, m.Name));
            }

            return strBuilder.ToString();
        }


    }
}
