/*
 * Puts the object back at local (0, -2.5, 0) every time it is enabled.
 */
using UnityEngine;

public class InventoryCharData : MonoBehaviour
{
    private void OnEnable()
    {
        this.SetInventoryCharacter();
    }
    public void SetInventoryCharacter()
    {
        transform.localPosition = new Vector3(0, -2.5f, 0);
    }
}
