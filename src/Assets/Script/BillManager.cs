/*
 * Singleton that starts in-app purchases through Platform and credits coins when Platform reports
 * a success. GOODS_ID, GOODS_PRICE and the coin table in _doAddCoins are parallel arrays indexed
 * by pack. callBilling stores the UI to refresh; onPurcaseSuccess later matches the returned SKU
 * by substring and credits the pack.
 */
using UnityEngine;

public class BillManager : MonoBehaviour
{
	public const int GOODS_COUNT = 6;

	public static string[] GOODS_ID = {"product_1",
    	"product_2",
    	"product_3",
    	"product_4",
    	"product_5",
    	"product_6"};

	public static float[] GOODS_PRICE = {1.99f,4.99f,9.99f,19.99f,49.99f,99.99f};
	
	public static BillManager instance;

	public CommonClickUI common = null;
	
	void Start ()
	{	
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		gameObject.name = GetType().ToString();
		DontDestroyOnLoad(this);
	}
	
	public void callBilling(int id,CommonClickUI common)
	{
		if(id < 0 || id >= GOODS_ID.Length )
		{
			Debug.LogError("callBilling error: wrong id");
			return;
		}
		
		this.common = common;

		Platform.purchaseFlurrySend("purchase start: "+id);
		Platform.callBilling(id);
	}

	public void onPurcaseSuccess(string purchaseSku)
	{
		for(int a=0;a<GOODS_COUNT;a++)
		{ 
			if(purchaseSku.Contains(GOODS_ID[a]))
			{ 
				_doAddCoins(a);
				Platform.purchaseFlurrySend("purchase end: "+a);
			}
		}
	}
	
	/// <summary>
	/// For example, a SKU containing "product_3" gives index 2 and 84000 coins. Every index above 0
	/// also calls hideFreatureView and setAddFree.
	/// </summary>
	private void _doAddCoins(int index)
	{
		if(index > 0)
		{
			Platform.hideFreatureView();
			FileData.setAddFree();
		}
		int[] add = new int[GOODS_COUNT]{14000,36400,84000,182000,476000,980000};
		
		FileData.coinCount += add[index];
		FileData.saveCoin();
		
		if(common != null)
			common.display();
	}
}
