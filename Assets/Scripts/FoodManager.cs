/*
 * Shows a held food or drink object while the character eats, then hides it and re-equips the
 * saved weapon. FoodInit fills the slot array from a FoodContainer. FoodEat must run as a
 * coroutine and keeps MyCharacter.m_bFoodEatingFlag true for its whole run.
 */
using UnityEngine;
using System.Collections;

public class FoodManager : MonoBehaviour
{
    /// <summary>
    /// The slot is the food id minus 5000, so ids 5000–5119 fit.
    /// </summary>
    public GameObject[] g_FoodObject = new GameObject[120];
  
    public void FoodInit(FoodContainer Temp_FoodContainer)
    {
        for (int i = 0; i < Temp_FoodContainer.g_Food.Length; i++)
        {
            // A null container entry leaves the existing slot unchanged.
            if (Temp_FoodContainer.g_Food[i] != null)
            {
                g_FoodObject[i] = Temp_FoodContainer.g_Food[i];
            }
        }
    }

    public IEnumerator FoodEat(int FoodIndex)
    {
        MyCharacter.m_bFoodEatingFlag = true;

        GameObject Obj_CurrentFood = null;
        // 1 second for food and 2.1 for the two drinks; 5001 plays no sound.
        float fObjectHideTime = 1.0f;

        if (FoodIndex == 5001) //스몰 체리
        {
           
        }
        else if (FoodIndex == 5003 || FoodIndex == 5004) //정화수 // 독물
        {
             Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._Drinking, 0.5f);
            fObjectHideTime = 2.1f;
        }
        else
        {
            Sound_EffectManager._effectSoundManager.PlaySound(Sound_EffectManager._effectSoundManager._FoodEat02, 0.2f);
        }

        Obj_CurrentFood = g_FoodObject[FoodIndex - 5000];

        if(Obj_CurrentFood != null)
        {
            Obj_CurrentFood.SetActive(true);
        }

        yield return new WaitForSeconds(fObjectHideTime);

        if (Obj_CurrentFood != null)
        {
            Obj_CurrentFood.SetActive(false);
        }
      
        /////////////////////////////////////////////////////
        //착용중이던 활 다시 손에쥐기.
        yield return new WaitForSeconds(0.2f);
        // After a 0.2 second pause, the weapon from the saved equip data goes back in hand, and
        // only then does the flag clear.
        MyCharacter._myCharacter._weaponManager.SetEquip(InventoryData.GetItemIndexParse(PlayerEquipManager.GetWeaponEquipData()), 0);
        MyCharacter.m_bFoodEatingFlag = false;
    }      
}
