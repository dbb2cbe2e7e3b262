/*
 * An empty model class whose only member is a parameterless constructor.
 */
namespace ELBEREX.EMRVIEW
{
    public class EMRViewModel
    {

        public EMRViewModel()
        {
        }

    }
}
