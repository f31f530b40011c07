/*
 * Fades a RawImage's alpha up to fully opaque along an AnimationCurve. Start begins the first run
 * at half alpha, and each later OnEnable restarts it from zero. Update then eases the colour
 * toward the target each frame while incrementStep climbs to 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class curve_fadeout : MonoBehaviour {

    public AnimationCurve curve;

    private Vector3 targetToReach;
    private Vector3 currentPosition;
    private float incrementStep = 0;
    private Transform thisTransform;

    Color initial_color, target_color;

    RawImage this_image;

    [Range(0f,1f)]
    public float speed = 1f;

    public bool QuickSlideOnEnable = true;

    public Vector3 quickSlideDistance = new Vector3(-200, 0, 0);

    /// <summary>
    /// OnEnable runs before Start on the first activation, so this flag leaves that first run to
    /// Start.
    /// </summary>
    bool first_time = true;
    

    void OnEnable()
    {
        if (first_time)
        {
            return;
        }

        this_image = GetComponent<RawImage>();
        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 1);

        if (QuickSlideOnEnable)
        {
            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 0);
            incrementStep = 0;
        }
    }


    void Start()
    {
        first_time = false;

        this_image= GetComponent<RawImage>() ;
        initial_color = this_image.color;
        target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 1);

          if(QuickSlideOnEnable)
          {
            this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, 0.5f) ;
            incrementStep = 0;
          }
    }


    void Update()
    {

        if ( incrementStep >= 1f)
            return;

        // When time is nearly stopped, deltaTime is near 0, so a fixed step of 0.03 per frame
        // keeps the fade moving during pause.
        if(Time.timeScale <= 0.1f)
        {
            incrementStep = incrementStep +  0.03f ;
            this_image.color = Vector4.Lerp(this_image.color, target_color, incrementStep);
        }

        // Lerps from the current colour rather than from the start, so each frame closes part of
        // the remaining gap.
        this_image.color = Vector4.Lerp(this_image.color, target_color, curve.Evaluate(incrementStep));

        // At speed 1 the step reaches 1 after about one second of scaled time.
        incrementStep = incrementStep + speed * Time.deltaTime;         
    }
}
