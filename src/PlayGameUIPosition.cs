/*
 * Repositions the five driving buttons once at start for screens narrower than 800 pixels, then
 * refreshes their hit rectangles. Widths from 480 to 799 use one set of factors and narrower
 * screens another; screens 800 or wider keep the scene layout.
 */
using UnityEngine;

public class PlayGameUIPosition : MonoBehaviour 
{
    public GameObject pitchUp;
    public GameObject pitchDown;
    public GameObject acc;
    public GameObject brake;
    public GameObject raise;

    public float pitchDistance = 95.0f;
    public float accDistance = 112.0f;
	// Use this for initialization
	void Start () 
    {
        if (Screen.width < 800)
        {
            if (Screen.width >= 480)
            {
                Vector3 originalaccWorldLocation = acc.transform.position;
                // Keeps acc's right edge (its x plus its pixel width as a screen fraction) within
                // 0.98 of the screen width.
                if (originalaccWorldLocation.x + acc.guiTexture.pixelInset.width / Screen.width > 0.98f)
                {
                    acc.transform.position = new Vector3(0.98f - acc.guiTexture.pixelInset.width / Screen.width, acc.transform.position.y, acc.transform.position.z);
                }
                
                // Pixel gaps scale with width relative to 800: at width 600, 600/800 × 95 × 1.25 ≈
                // 89.1 px, about 0.148 of the screen between pitch up and pitch down. The field
                // keeps the scaled value afterwards.
                pitchDistance = Screen.width / 800.0f * pitchDistance * 1.25f;
                pitchDown.transform.position = pitchUp.transform.position + new Vector3(pitchDistance / Screen.width, 0.0f, 0.0f);
                accDistance = Screen.width / 800.0f * accDistance * 1.1f;
                brake.transform.position = acc.transform.position - new Vector3(accDistance / Screen.width, 0.0f, 0.0f);
                raise.transform.position = new Vector3(pitchDistance * 0.35f / Screen.width, raise.transform.position.y, 0.0f);
            }
            else
            {
                Vector3 originalaccWorldLocation = acc.transform.position;
                // Narrow screens use a tighter 0.96 right limit and larger spacing factors.
                if (originalaccWorldLocation.x + acc.guiTexture.pixelInset.width / Screen.width > 0.96f)
                {
                    acc.transform.position = new Vector3(0.96f - acc.guiTexture.pixelInset.width / Screen.width, acc.transform.position.y, acc.transform.position.z);
                }

                pitchDistance = Screen.width / 800.0f * pitchDistance * 1.6f;
                pitchDown.transform.position = pitchUp.transform.position + new Vector3(pitchDistance / Screen.width, 0.0f, 0.0f);
                accDistance = Screen.width / 800.0f * accDistance * 1.5f;
                brake.transform.position = acc.transform.position - new Vector3(accDistance / Screen.width, 0.0f, 0.0f);
                raise.transform.position = new Vector3(pitchDistance * 0.3f / Screen.width, raise.transform.position.y + 0.06f, 0.0f);
            }
        }
        resetRect(pitchUp);
        resetRect(pitchDown);
        resetRect(raise);
        resetRect(acc);
        resetRect(brake);
	}

    /// <summary>
    /// Buttons without a BaseButton component are skipped.
    /// </summary>
    public void resetRect(GameObject obj)
    {
        BaseButton button = obj.GetComponent<BaseButton>();
        if (button != null)
        {
            button.resetRect();
        }
    }
}
