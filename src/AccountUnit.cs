using UnityEngine;

/// <summary>
/// Holds the sign, value and description shown for one bill entry.
/// </summary>
public class AccountUnit : MonoBehaviour 
{
	public GUITexture sign; //账单左边的标志
	public GUIText text; //账单的值
	public GUIText destribe; //账单的描述
}
