/*
 * Lays out one player's melds and hand as a row of tile objects drawn from a fixed pool of child
 * Majiang components. Assigning setPaiVal walks the list of groups from last to first, placing
 * tiles left to right along x, with spacers between groups. Each tile also gets the current gold
 * card through SetLaizi. Pool slots left over after the last tile are hidden, and the list is kept
 * for the getter.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIpaixing : MonoBehaviour {
	/// <summary>
	/// Horizontal step per tile: each placed tile advances totalWidth by 31.
	/// </summary>
	const float bInterval=31f;
	/// <summary>
	/// Gap inserted between groups, and also the height and raise used for a stacked gang tile.
	/// </summary>
	const float PaiInterval=15f;

	private int i;
	private List<byte[]> paiValArr=new List<byte[]>();
    /// <summary>
    /// Pool of tile slots, filled lazily from this transform's children in child order; j indexes
    /// it while laying out.
    /// </summary>
    private Majiang[] maJiang = new Majiang[18];

    public List<byte[]> setPaiVal
    {
        get
        {
            return paiValArr;
        }
        set
        { 
            // The pool is read from the children only while slot 0 is still empty, so after the
            // first assignment the cached components are reused.
            if (maJiang[0] == null)
            {
                for (i = 0; i < transform.childCount; i++)
                    maJiang[i] = transform.GetChild(i).GetComponent<Majiang>();
            }
            int j;
            float totalWidth=0;
            j = 0;
            List<byte> laiziPaiVal = new List<byte>();
            // The gold card value is passed to every tile as a one-element list.
            laiziPaiVal.Add(PaiArr.getGoldCard);
            // Groups are drawn from the end of the list, so the last group sits at x = 0. Index 0
            // is handled by the else branch further down and is drawn rightmost.
            for (i = value.Count-1; i >= 0; --i)
            {
                if (i >0 )
                {
                    // A three-byte group is read as tile value, tile count and operation code;
                    // shorter groups only use value and count. Example: a peng {v, 3, PENG} puts
                    // tiles at x = 0, 31 and 62, leaving totalWidth at 93, then the gap makes it
                    // 108.
                    if (value[i].Length == 3)
                    {
                        for (int l = 0; l < value[i][1]; l++)
                        {                          
                            maJiang[j].Visible = true;
                            maJiang[j].PaiVal = value[i][0];
                            maJiang[j].transform.localPosition = new Vector3(totalWidth, 0, 0);
                            maJiang[j].transform.localEulerAngles = new Vector3(90, 0, 0);
                            maJiang[j].transform.localScale = new Vector3(100, 100, 100);
                            switch (value[i][2])
                            {
                                case (byte)PaiOper.OPER_MGANG:
                                case (byte)PaiOper.OPER_BGANG:
                                    maJiang[j].transform.localEulerAngles = new Vector3(45, -180, -180);
                                    // For a melded or an added gang, a fourth tile is stacked over
                                    // the second one, raised by PaiInterval and pushed back by 16.
                                    // It takes an extra slot but adds no width.
                                    if (l == 1)
                                    {
                                        maJiang[j].SetLaizi(laiziPaiVal);
                                        j++;
                                        maJiang[j].Visible = true;
                                        maJiang[j].PaiVal = value[i][0];
                                        maJiang[j].transform.localPosition = new Vector3(totalWidth, PaiInterval, -16);
                                        maJiang[j].transform.localEulerAngles = new Vector3(45, -180, -180);
                                        maJiang[j].transform.localScale = new Vector3(100, 100, 100);
                                    }
                                    break;
                                case (byte)PaiOper.OPER_AGANG:
                                    // The first tile of this gang type gets a different rotation;
                                    // its stacked tile uses the same rotation as the other gang
                                    // types.
                                    maJiang[j].transform.localEulerAngles = new Vector3(45, 180, 0);
                                    if (l == 1)
                                    {
                                        maJiang[j].SetLaizi(laiziPaiVal);
                                        j++;
                                        maJiang[j].Visible = true;
                                        maJiang[j].PaiVal = value[i][0];
                                        maJiang[j].transform.localPosition = new Vector3(totalWidth, PaiInterval, -16);
                                        maJiang[j].transform.localEulerAngles = new Vector3(45, -180, -180);
                                        maJiang[j].transform.localScale = new Vector3(100, 100, 100);
                                    }
                                    break;
                                case (byte)PaiOper.OPER_PENG:
                                    maJiang[j].transform.localEulerAngles = new Vector3(45, -180, -180);
                                    break;
                            }

                            maJiang[j].SetLaizi(laiziPaiVal);
                            totalWidth += bInterval;
                            j++;
                        }
                        // Groups whose operation byte is 12 get no gap after them, so the next
                        // group starts right against them.
                        if(value[i][2]!=12)
                            totalWidth += PaiInterval;
                    }
                    else
                    {
                        for (int l = 0; l < value[i][1]; l++)
                        {
                            maJiang[j].Visible = true;
                            maJiang[j].PaiVal = value[i][0];
                            maJiang[j].transform.localPosition = new Vector3(totalWidth, 0, 0);
                            maJiang[j].transform.localEulerAngles = new Vector3(90, 0, 0);
                            maJiang[j].transform.localScale = new Vector3(100, 100, 100);
                            maJiang[j].SetLaizi(laiziPaiVal);
                            totalWidth += bInterval;
                            j++;
                        }
                    }

                }
                else
                {
                    // The group at index 0 is set off from the melds by one gap before its first
                    // tile.
                    totalWidth += PaiInterval;
                    for (int l = 0; l < value[i][1]; l++)
                    {                       
                        maJiang[j].Visible = true;
                        maJiang[j].PaiVal = value[i][0];
                        maJiang[j].transform.localPosition = new Vector3(totalWidth, 0, 0);
                        maJiang[j].transform.localEulerAngles = new Vector3(90, 0, 0);
                        maJiang[j].transform.localScale = new Vector3(100, 100, 100);
                        maJiang[j].SetLaizi(laiziPaiVal);
                        totalWidth += bInterval;
                        j++;
                    }
                    
                }
                
            }
            // Slots beyond the last one used are hidden, so tiles from a longer earlier layout
            // don't linger.
            for (i = j; i < maJiang.Length; ++i)
				maJiang[i].Visible=false;
			paiValArr = value;
		}
	}
}
