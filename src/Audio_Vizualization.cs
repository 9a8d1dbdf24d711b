/*
 * Drives bar heights from the live audio spectrum: each frame every object in the array is scaled
 * on y toward ten times its own frequency bin.
 */
using UnityEngine;

public class Audio_Vizualization : MonoBehaviour {

    public GameObject[] vizulizer_Object;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

        float[] _spectum = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Rectangular);
        
        // Object i reads bin i of the 1024 samples, so the array must hold no more than 1024
        // objects.
        for(int i=0;i< vizulizer_Object.Length; i++)
        {
            Vector3 previousObject_Scale = vizulizer_Object[i].transform.localScale;

            previousObject_Scale.y = Mathf.Lerp(previousObject_Scale.y, _spectum[i] * 10, Time.deltaTime * 20);
            // A bin of 0.2 gives a target of 2, and the height is then capped at 1.5.
            if(previousObject_Scale.y> 1.5f)
            {
                previousObject_Scale.y = 1.5f;
            }
            vizulizer_Object[i].transform.localScale = previousObject_Scale;
        }      

    }

}
