/*
 * Holds the values of one catalog row read by fillTreeEmrCatalog, which keeps it in a tree node's
 * Tag; EMRViewStruct itself has no members.
 */
namespace ELBEREX.EMRVIEW
{
    class EMRViewStruct
    {
    }

    public class s_emr_catalog
    {
        public string catalog_code;
        public string catalog_name;
        public string catalog_type;
        public string parent_code;
        /// <summary>
        /// A value of 0 makes fillTreeEmrCatalog draw the node in grey.
        /// </summary>
        public int WRITABLE_FLAG;
        public int imageindex;
        public int selectedimageindex;
        public int OneFileFlag;
        public string USER_TYPE;
        public string MODULE_TYPE;
        public string MODULE_NAME;
        public string ARGUMENTS;
    }
}
