/*
 * Scales GUI icons to the screen width. Start sets scale to the ratio of Screen.width to an
 * 800-pixel reference. AlignIco resizes an icon's pixel inset by that scale, and IcoHookPos
 * positions the icon from the w and h fields that AlignIco leaves behind, so AlignIco must run
 * first for the same icon. OnResume forwards an OnResumeGame message to each GameObject found.
 */
using UnityEngine;


public class PlayInterface : MonoBehaviour {

    private float x;
    private float y;
    private float w;
    private float h;

    private float x1;
    private float y1;

    public double scale;
    int defaultS=800;

	// Use this for initialization
	void Start () {
        // The cast to double avoids integer division: a 1200-pixel-wide screen gives 1.5.
        scale = (double)Screen.width / defaultS;

        SoundIsPlaying();

	}
	
	// Update is called once per frame
	void Update () {
    }

    void OnGUI()
    {
        
    }
   
    private void AlignIco(string IcoName) {

        w = GameObject.Find(IcoName).guiTexture.pixelInset.width;
        h = GameObject.Find(IcoName).guiTexture.pixelInset.height;
        w = (float)(scale * w);
        h = (float)(scale * h);
        // Keeps the inset's x and y and replaces only its size.
        GameObject.Find(IcoName).guiTexture.pixelInset=new Rect(GameObject.Find(IcoName).guiTexture.pixelInset.x,
            GameObject.Find(IcoName).guiTexture.pixelInset.y, w, h);
    }
    private void IcoHookPos(string IcoName)
    {

        // For example, with w of 100 on an 800-pixel-wide screen, x becomes 0.75.
        GameObject.Find(IcoName).guiTexture.transform.position = new Vector3(1-2*w/Screen.width, (float)(3-(double)h / Screen.height),
                GameObject.Find(IcoName).guiTexture.transform.position.z );

        
    }
    
    private bool SoundIsPlaying()
    {
        return (false);
    }

    void OnResume()
    {
        GameObject[] otherObjs = (GameObject[])FindObjectsOfType(typeof(GameObject));
        foreach (GameObject otherObj in otherObjs)
        {
            // DontRequireReceiver lets objects without an OnResumeGame method take the message
            // without an error.
            otherObj.SendMessage("OnResumeGame", SendMessageOptions.DontRequireReceiver);
        }
    }


}
