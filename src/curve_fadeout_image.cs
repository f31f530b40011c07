/*
 * Fades an Image's alpha from initial_offset toward final_offset along an AnimationCurve, then
 * optionally deactivates itself. Halfway through, it activates the objects in next_obj, which each
 * re-enable hides again, so chained components appear one after another. Start handles the first
 * run and OnEnable restarts later runs.
 */
using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class curve_fadeout_image : MonoBehaviour {

        public AnimationCurve curve;
       /// <summary>
       /// Fade progress from 0 to 1; reaching 1 stops the fade.
       /// </summary>
       [HideInInspector]  public float incrementStep = 0;

        private Vector3 targetToReach;
        private Vector3 currentPosition;
        private Transform thisTransform;

        Color initial_color, target_color;

        Image this_image;

        [Range(0f,1f)]
        public float speed = 1f;

        public bool QuickSlideOnEnable = true;
        public bool should_disable = false;

        public Vector3 quickSlideDistance = new Vector3(-200, 0, 0);

        public float initial_offset = 0.5f;
        public float final_offset = 1f;

        /// <summary>
        /// OnEnable runs before Start on the first activation, so this flag leaves that first run
        /// to Start.
        /// </summary>
        bool first_time = true;

        public GameObject[] next_obj;
        
        /// <summary>
        /// Makes the next_obj activation fire only once per enable.
        /// </summary>
        bool once = false;

        void OnEnable()
        {
            if (first_time)
            {
                return;
            }

            once = false;

            if (next_obj.Length > 0){
                foreach (GameObject child in next_obj)
                	child.SetActive(false);
            }

            this_image = GetComponent<Image>();
            initial_color = this_image.color;
            target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, final_offset);

            if (QuickSlideOnEnable)
            {
                this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, initial_offset);
                incrementStep = 0;
            }
        }

        void Start()
        {
            first_time = false;

            this_image= GetComponent<Image>() ;
            initial_color = this_image.color;
            target_color = new Vector4(initial_color.r, initial_color.g, initial_color.b, final_offset);

            if(QuickSlideOnEnable)
            {
                this_image.color = new Vector4(initial_color.r, initial_color.g, initial_color.b, initial_offset) ;
                incrementStep = 0;
            }
        }

        void Update()
        {
            // At speed 1 this fires about half a second into the fade.
            if(incrementStep >= 0.5f && !once)
            {
                once = true ;
                if (next_obj.Length > 0){
                    foreach (GameObject child in next_obj)
                	child.SetActive(true);
            }
            }

            if ( incrementStep >= 1f)
            {
                if (should_disable)
                {
                    // After disabling, the next enable restarts the fade through OnEnable.
                    gameObject.SetActive(false);
                }

                return;
            }

            // The threshold here is 0.9, so any slowed time scale also adds the fixed 0.03 per
            // frame, on top of the deltaTime step below.
            if(Time.timeScale <= 0.9f)
            {
                incrementStep = incrementStep +  0.03f ;
                this_image.color = Vector4.Lerp(this_image.color, target_color, incrementStep);
            }

            // Lerps from the current colour, so each frame closes part of the remaining gap toward
            // the target.
            this_image.color = Vector4.Lerp(this_image.color, target_color, curve.Evaluate(incrementStep));

            incrementStep = incrementStep + speed * Time.deltaTime ;
        }
    }
