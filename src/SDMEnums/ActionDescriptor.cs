/*
 * Action codes with explicit values zero to five, so each name keeps its number if members move.
 */
namespace Oracle.SmartView.SDMExtension.SDMEnums
{
    public enum ActionDescriptor
    {
        /// <summary>
        /// Open the selected form 
        /// </summary>
        OPEN_FORM = 0,

        OPEN_COLLECTION_DATA = 1,

        APPLY_LIST = 2,

        APPLY_FILTER = 3,

        RESET_DATASET_DASHBOAD = 4,

        OPEN_JOURNAL = 5
    };
}
