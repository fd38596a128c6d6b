/*
 * Maps an animal index to its display name. Indices 0 to 5 and 11 to 14 have names; unlisted
 * indices fall through and return string.Empty.
 */
using UnityEngine;

public class UIAnimalTable : MonoBehaviour
{
	public int		iAnimalIndex;
	
	public static string GetAnimalName(int AnimalIndex)
	{
		string AnimalName = string.Empty;
		
		switch(AnimalIndex)
		{
		case 0 :
			AnimalName = "식인상어";
			break;
		case 1 :
			AnimalName = "뱀";
			break;
		case 2 :
			AnimalName = "거미";
			break;
		case 3 :
			AnimalName = "곰";
			break;
		case 4 :
			AnimalName = "고양이";
			break;
		case 5 :
			AnimalName = "늑대";
			break;
		case 11:
			AnimalName = "토끼";
			break;
		case 12:
			AnimalName = "사슴";
			break;
		case 13:
			AnimalName = "소";
			break;
		case 14:
			AnimalName = "말";
			break;
		}
		return AnimalName;
	}
}
