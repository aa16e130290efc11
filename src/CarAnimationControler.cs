/*
 * Flickers car lights for as long as the component runs: every 1.2 seconds all four fire lights
 * and both big lights turn off, then one random light from each group turns on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class CarAnimationControler : MonoBehaviour
{
   public List<GameObject> lightBig;
   public List<GameObject> lightFire;
   
  
    private void Awake()
    {
        this.StartCoroutine(this.RandomAnimationCorutine());
    }

    private IEnumerator RandomAnimationCorutine()
    {
        while (true)
        {
   
            for (int i = 0; i < 4; i++)
            {
                this.lightFire[i].SetActive(false);
            }
          
            // Integer Random.Range excludes its upper bound, so indices 0 to 3 here and 0 to 1
            // below are picked.
            this.lightFire[Random.Range(0, 4)].SetActive(true);
            for (int i = 0; i < 2; i++)
            {
                this.lightBig[i].SetActive(false);
            }
          
            this.lightBig[Random.Range(0, 2)].SetActive(true);
            
            yield return new WaitForSeconds(1.2f);
        }
    }

    private void Update()
    {
    }
}
