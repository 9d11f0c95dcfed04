/*
 * Tracks a health value and mirrors it on a slider that counts tenths of the starting health.
 * InitHealth must run first, because it sets the starting value used as the divisor. Damage lowers
 * or raises health, calls healthCall once health is at or below zero, and then refreshes the
 * slider. The slider is shown through animator triggers and hidden again 2.5 seconds after the
 * latest show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{

    public delegate int HealthCall(float value);
    public event HealthCall healthCall;
    public Slider healthSlider;

    WaitForSeconds healthShowing = new WaitForSeconds(2.5f);
    float startHealth;
    float currentHealth;
    Transform mainPlayer;
    Animator sliderAnimator;

    


    void resetHealth()
    {
        healthSlider.value = 11;
    }


    public void InitHealth(Transform playerPosition)
    {
        sliderAnimator = healthSlider.gameObject.GetComponent<Animator>();
        mainPlayer = playerPosition;
        // startHealth copies this 50, so every later slider reading is relative to 50.
        currentHealth = 50;
        startHealth = currentHealth;
        resetHealth();
    }

    IEnumerator hideSliderAfterDelay()
    {
        yield return healthShowing;
        if (sliderAnimator != null)
        {
            sliderAnimator.SetTrigger("HideSlider");
        }

    }


    void showSQSlider()
    {
        if(gameObject.activeSelf && sliderAnimator != null)
        {
            // Restarting the coroutine makes the 2.5 second hide delay count from the latest show
            // rather than the first.
            if (!sliderAnimator.GetCurrentAnimatorStateInfo(0).IsName("EnemySlider"))
            {
                sliderAnimator.SetTrigger("ShowSlider");
                StopCoroutine("hideSliderAfterDelay");
                StartCoroutine("hideSliderAfterDelay");
            }
        }
     }

    void healthInSlider()
    {
        showSQSlider();
        // Example: 12 of 50 gives 2.4, shown as 2; 2 of 50 gives 0.4, which truncates to 0 and is
        // raised to 1 so any positive health stays visible.
        float tempValue =  (currentHealth / startHealth) * 10;
        healthSlider.value = (int)tempValue;
                if(tempValue < 1 && tempValue > 0)
                {
            healthSlider.value = 1;
        }

        if (healthSlider.value < 0)
            healthSlider.value = 0;
    }




    public float Damage(float health, Vector3 dir, int killBy, bool reduseHeath)
    {
        if (reduseHeath)
        {
            currentHealth -= health;
            // healthCall fires on every damaging call while health is at or below zero, not only
            // on the first crossing; healing never calls it.
            if (healthCall != null && currentHealth <= 0)
                healthCall(currentHealth);
        }
        else
            currentHealth += health;

        healthInSlider();
        return currentHealth;
    }


    public void updateInHealth()
    {
        // Turns the slider to face the player on each call.
        if(mainPlayer != null && healthSlider != null)
            healthSlider.transform.LookAt(mainPlayer);
    
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Grenade")
        {
            // 100 is more than the starting health of 50, so one grenade contact drops health to
            // zero or below.
            Damage(100, Vector3.zero, 1, true);
        }
    }
}
