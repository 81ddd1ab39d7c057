/*
 * After a two-second delay, shows the border and flashes the white image: alpha rises to 1, holds
 * 0.4 seconds, then falls back below zero. The inc field carries the alpha from the rising loop
 * into the falling loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeInOut : MonoBehaviour
{
    public Image flash;
    private float inc;
    public GameObject Border;
    float startDelay = 2;
    float speed = 5f;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Flash());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator Flash()
    {   
        yield return new WaitForSeconds(startDelay);
        Border.SetActive(true);
        while (inc < 1)
        {
            // At speed 5, inc moves 5 per second, so each ramp takes about 0.2 seconds.
            inc += Time.deltaTime * speed;
            flash.color = new Color(1, 1, 1, inc);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.4f);

        while (inc >= 0)
        {
            inc -= Time.deltaTime * speed;
            flash.color = new Color(1, 1, 1, inc);
            yield return new WaitForEndOfFrame();
        }
    }

}
