/*
 * Defines an asset type that holds a single string field and can be created from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "cs_ScriptableObject")]
public class cs_ScriptableObject : ScriptableObject
{ 
    public string sig;
}
