/*
 * Makes a dropped item that jumps up with a random velocity when enabled. Its collider switches on
 * only after 0.38 seconds. On touching the player, it asks ItemManager to add ItemValue of
 * ItemIndex and deactivates only if that call accepts the item.
 */
using UnityEngine;

public class GetItemObject : MonoBehaviour {

   public int ItemIndex;
   public int ItemValue;
   public Rigidbody _rigidBody;
   public Collider _collider;
   public ItemManager _itemManager;

   void OnEnable()
   {
      if(_rigidBody != null)
      {
         ItemDropDir();
         // The collider stays off for 0.38 seconds, so the item is not collected while it is still
         // launching.
         Invoke("EnableCollider", 0.38f);
      }
   }

   void OnDisable()
   {
      if(_collider != null)
      {
         // Disabling the collider here means every re-enable starts without collisions until the
         // delayed call runs.
         _collider.enabled = false;
      }
   }

   void ItemDropDir()
   {
      // The horizontal values skip -2.6 to 2.6, so each axis always drifts at least 2.6. Upward
      // speed is between 14 and 23.
      float[] fTemp = new float[]{ -4.0f, -3.8f, -3.6f, -3.4f, -3.0f, -2.7f, -2.6f, 2.6f, 2.7f, 3.0f, 3.4f, 3.6f, 3.8f, 4.0f};
      float _dirX = fTemp[Random.Range(0, fTemp.Length)];
      float _dirZ = fTemp[Random.Range(0, fTemp.Length)];



      _rigidBody.velocity = new Vector3 (_dirX, Random.Range(14.0f, 23.0f), _dirZ);
   }


   void EnableCollider()
   {
      _collider.enabled = true;
   }

   void OnCollisionEnter(Collision col)
   {
      if(col.gameObject.CompareTag("Player"))
      {
         if(_itemManager == null)
            return;
         
         // When GetItem returns false, the item stays active in the world.
         if(_itemManager.GetItem(ItemIndex, ItemValue))
         {
            this.gameObject.SetActive(false);
         }
      }
   }

}
