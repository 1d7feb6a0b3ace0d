/*
 * Holds the settings for a material search, including page size, search text and sort order, and
 * passes them to ErgMaterialDAO to fetch one page of matches or count all of them. The match count
 * is cached. It is refetched on the first read and again after SearchText is set, so callers set
 * the search fields before reading NumMaterialsInList or calling GetGuideLines.
 */
namespace LORVIRA.Wiser.Logic {
    using LORVIRA.Wiser.DataAccess.Data;
    using LORVIRA.Wiser.DataAccess.DAO;
    using LORVIRA.Wiser.Logic;
    using System;
    using System.Collections.Generic;

    public class MaterialList {
        /// <summary>
        /// The value -1 marks a count that has never been fetched, which keeps it apart from a
        /// fetched count of zero.
        /// </summary>
        private const int UNINIT_NUM_MATERIALS = -1;
        private bool materialsCacheInvalid;
        private int numMaterialsCache = UNINIT_NUM_MATERIALS;
        private int numMaterialsVisible;
        private string searchText;
        private MaterialSortOrder sortOrder;

        /// <summary>
        /// Returns null when the page size is negative. A startIx of -1 ignores paging and looks
        /// materials up by the search text alone. Otherwise, startIx 20 with 10 visible asks
        /// FindGuideLines for 10 rows from index 20.
        /// </summary>
        public List<ErgMaterial> GetGuideLines(int startIx) {
            if (this.numMaterialsVisible < 0) {
                return null;
            }
            if (startIx != -1) {
                return ErgMaterialDAO.FindGuideLines(startIx, this.numMaterialsVisible, this.searchText, this.sortOrder);
            }
            return ErgMaterialDAO.FindMaterialBySearchID(this.searchText);
        }

        public MaterialSortOrder SortOrder {
            get {
                return this.sortOrder;
            }
            set {
                this.sortOrder = value;
            }
        }

        public string SearchText {
            get {
                return this.searchText;
            }
            set {
                this.searchText = value;
                // Setting this flag makes the next NumMaterialsInList read query the count again.
                this.materialsCacheInvalid = true;
            }
        }

        public int NumberMaterialsVisible {
            get {
                return this.numMaterialsVisible;
            }
            set {
                this.numMaterialsVisible = value;
            }
        }

        public int NumMaterialsInList {
            get {
                try {
                    if ((this.numMaterialsCache == UNINIT_NUM_MATERIALS) || this.materialsCacheInvalid) {
                        this.numMaterialsCache = ErgMaterialDAO.FindNumSearchMaterials(this.sortOrder, this.searchText);
                        this.materialsCacheInvalid = false;
                    }
                } catch (Exception exception) {
                    // Wraps any lookup failure with a label. The cache and flag keep their old
                    // values, so the next read retries the query.
                    throw new Exception("ErgMaterialList.NumDisplayMaterials", exception);
                }
                return this.numMaterialsCache;
            }
        }
    }
}
