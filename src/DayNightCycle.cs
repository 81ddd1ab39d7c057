using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class DayNightCycle : MonoBehaviour
{  
    public List<mMaterialColor> generalMaterialData;
    public uSkyManager _uSkyManager;

    [Range(0, 24)]
    public float DayNightSlider;
    private float Timeline
    {
        get
        {
            // Side effect: this also sends the 0–24 hour to the sky manager, which must be
            // assigned.
            _uSkyManager.Timeline = DayNightSlider;
           // 18 hours gives 0.75.
           return DayNightSlider/24;
        }
    }

    // Start is called before the first frame update
    void Start()
    {   
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void setTime(float time)
    {
        // Set this before reading Timeline, which uses it.
        DayNightSlider = time;
        SetSceneMaterials(Timeline);
    }
    private Color GetNewColor(mColorValues colValues, float _dayNightValue)
    {
        Color color = Color.black;
        // Each branch blends by its own share: 0.8 lands half way from peak to end.
        if (_dayNightValue <= .6f)
        {
            color = Color.Lerp(colValues.colorStartValue, colValues.colorPeakValue, _dayNightValue / .6f);
        }
        else
        {
            color = Color.Lerp(colValues.colorPeakValue, colValues.colorEndValue, (_dayNightValue - .6f) / .4f);
        }
        return color;
    }
    public void SetSceneMaterials(float DayTimeVal)
    {
        foreach (var mat in generalMaterialData)
        {
            mat.Mat.color = GetNewColor(mat.colorValues, DayTimeVal);
        }       
    }
}
