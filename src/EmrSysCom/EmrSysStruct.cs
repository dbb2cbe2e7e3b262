using System;

namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// One stay of a patient, as fillPatientInfo reads it.
    /// </summary>
    public struct s_pat_info
    {
        public string patient_id;
        public int visit_id;
        public string name;
        public string inp_no;
    }

    /// <summary>
    /// One row of MR_FILE_INDEX; file nodes of the catalog tree carry it in their Tag.
    /// </summary>
    public struct mr_file_info
    {
        public int file_no;
        public string mr_code;
        public string mr_class;
        public string file_flag;
        public string file_name;
        public int print_flag;
        public string topic;
        public string creator_id;
        public string creator_name;
        public string parent_id;
        public string parent_name;
        public string supper_id;
        public string supper_name;
        public DateTime last_modify_date_time;
        public DateTime caption_date_time;
        public string houseman;
        public int on_duty_flag;
    }
}
