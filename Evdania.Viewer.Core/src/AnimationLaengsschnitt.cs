/*
 * Upper and lower profile values of one link, null where the query returned none.
 */
namespace Evdania.Viewer.Core
{
    public class AnimationLaengsschnitt
    {
        public double? oben;
        public double? unten;

        public AnimationLaengsschnitt()
        {
            oben = null;
            unten = null;
        }
    }
}
