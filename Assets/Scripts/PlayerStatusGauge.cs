/*
 * Holds one status gauge's UI parts and toggles its up and down arrows. The three flag methods
 * report whether the arrows differ from the wanted state, so callers switch them only on a change.
 */
using UnityEngine;

public class PlayerStatusGauge : MonoBehaviour
{
		  public GameObject     Obj_Up;
        public GameObject     Obj_Down;
        public UILabel        lbl_GaugeValue;
        public UISprite       sprite_Gauge;
        public GameObject     Obj_Warning;
        public TweenAlpha     Alpha_Wairning;
    
        /// <summary>
        /// Hides the warning object without touching the alpha tween.
        /// </summary>
        public void AlphaFiniShied()
        {
            Obj_Warning.SetActive(false);
        }

        public void StatusUp()
		{
			Obj_Up.SetActive(true);
            Obj_Down.SetActive(false);
		} 
		
		public void StatusDown()
        {
			Obj_Down.SetActive(true);
            Obj_Up.SetActive(false);
        }

        public void StatusClear()
        {
			Obj_Down.SetActive(false);
            Obj_Up.SetActive(false);
		}
		
		/// <summary>
		/// True unless only the up arrow is showing, that is, whenever StatusUp would change
		/// something. DownFlag is the same for the down arrow.
		/// </summary>
		public bool UpFlag()
		{
			if(Obj_Up.activeSelf == false || Obj_Down.activeSelf == true) {
				return true;
			}
			return false;
		}
		
		public bool DownFlag()
		{
			if(Obj_Up.activeSelf == true || Obj_Down.activeSelf == false) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// True while either arrow is showing.
		/// </summary>
		public bool ClearFlag()
		{
			if(Obj_Up.activeSelf == true || Obj_Down.activeSelf == true) {
				return true;
			}
			return false;
		}
}
