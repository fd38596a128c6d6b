/*
 * On Start writes one price string into lb_Price, chosen from s_Price by the Inspector-set
 * PriceType; on a Korean-language system it returns early and the label keeps its text.
 */
using UnityEngine;

public class PriceManager : MonoBehaviour 
{
	//0:PREMIUMP01	1:UPSTONEPACK	2:PACKAGE01	3:PACKAGE02	4:PACKAGE03
	//5:JEWEL01 6:JEWEL02	7:JEWEL03	8:JEWEL04	9:JEWEL05	10:JEWEL06
	//11:MEDALPACK01	12:MEDALPACK02  13:MEDALPACK03
	//14:RIDE21	15:RIDE22	16:RIDE23	17:RIDE24
	//18:SALEPRICE01	19:SALEPRICE02	20:SALEPRICE03 
	//21:LOVEAUTORECEIVE
	//22:SALEPRICE04

	public enum PriceType{PREMIUM01 = 0, UPSTONEPACK, PACKAGE01,PACKAGE02,PACKAGE03,JEWEL01,JEWEL02,JEWEL03,JEWEL04,
		/// <summary>
		/// Ordinals match the index list above; Unity stores the Inspector choice as its number, so
		/// inserting or reordering members changes what existing components show.
		/// </summary>
		JEWEL05,JEWEL06,MEDALPACK01,MEDALPACK02,MEDALPACK03,RIDE21,RIDE22,RIDE23,RIDE24,
		SALEPRICE01,SALEPRICE02,SALEPRICE03,LOVEAUTORECEIVE,SALEPRICE04
	 }

	public PriceType _PriceType;
	public UILabel lb_Price;

	string[] s_Price = new string[0];

	void Start()
	{
		PriceApply();
	}

	private void PriceApply()
	{
		// Compares the SystemLanguage enum's name, so only SystemLanguage.Korean returns here.
		if(Application.systemLanguage.ToString() == "Korean")
		{
			return;
		}

		string d_Price = string.Empty;
		
		// Each case reads s_Price at the value's ordinal, e.g. JEWEL03 = 7 reads s_Price[7]; if
		// none matched, d_Price stays empty and the label is cleared.
		switch(_PriceType)
		{
		case PriceType.PREMIUM01:
			d_Price = s_Price[0];				
			break;
		case PriceType.UPSTONEPACK:
			d_Price = s_Price[1];	
			break;
		case PriceType.PACKAGE01:
			d_Price = s_Price[2];	
			break;
		case PriceType.PACKAGE02:
			d_Price = s_Price[3];	
			break;
		case PriceType.PACKAGE03:
			d_Price = s_Price[4];	
			break;
		case PriceType.JEWEL01:
			d_Price = s_Price[5];	
			break;
		case PriceType.JEWEL02:
			d_Price = s_Price[6];	
			break;
		case PriceType.JEWEL03:
			d_Price = s_Price[7];	
			break;
		case PriceType.JEWEL04:
			d_Price = s_Price[8];	
			break;
		case PriceType.JEWEL05:
			d_Price = s_Price[9];	
			break;
		case PriceType.JEWEL06:
			d_Price = s_Price[10];	
			break;
		case PriceType.MEDALPACK01:
			d_Price = s_Price[11];	
			break;
		case PriceType.MEDALPACK02:
			d_Price = s_Price[12];	
			break;
		case PriceType.MEDALPACK03:
			d_Price = s_Price[13];	
			break;
		case PriceType.RIDE21:
			d_Price = s_Price[14];	
			break;
		case PriceType.RIDE22:
			d_Price = s_Price[15];	
			break;
		case PriceType.RIDE23:
			d_Price = s_Price[16];	
			break;
		case PriceType.RIDE24:
			d_Price = s_Price[17];	
			break;
		case PriceType.SALEPRICE01:
			d_Price = s_Price[18];	
			break;
		case PriceType.SALEPRICE02:
			d_Price = s_Price[19];	
			break;
		case PriceType.SALEPRICE03:
			d_Price = s_Price[20];	
			break;
		case PriceType.LOVEAUTORECEIVE:
			d_Price = s_Price[21];	
			break;
		case PriceType.SALEPRICE04:
			d_Price = s_Price[22];	
			break;
	
	}

		lb_Price.text = d_Price;
	}
}
