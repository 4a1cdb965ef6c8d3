/*
 * Tracks a police car's health as a percentage in a UI text label. Each trigger entry with
 * anything other than the listed sidewalk and road pieces costs 5. A flag set on each hit and
 * cleared on trigger exit allows one hit per contact.
 */
using UnityEngine;
using UnityEngine.UI;


public class PoliceCar : MonoBehaviour
{
    public int carHealth;
    public Text health;
    private bool canTakeDamage;

    void Awake()
    {
        // Set in Awake so Start's label already reads "Health: 100%".
        carHealth = 100;
    }

    void Start()
    {
        health.text = "Health: " + carHealth + "%";
        canTakeDamage = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (canTakeDamage)
        {
            if (other.gameObject.name != "sidewalk" &&
                other.gameObject.name != "sidewalk2" &&
                other.gameObject.name != "road_+" &&
                other.gameObject.name != "road_T" &&
                other.gameObject.name != "road_r" &&
                other.gameObject.name != "road_I" ||
                other.gameObject.name == "Coupe" ||
                other.gameObject.name == "Saloon" ||
                other.gameObject.name == "SUV") 
            {
                carHealth -= 5;
                // Blocks further hits until some trigger is exited.
                canTakeDamage = false;
                health.text = "Health: " + carHealth + "%";
            }
        }
    }
    void OnTriggerExit()
    {
        // Exiting any trigger re-enables damage, road pieces included.
        canTakeDamage = true;
    }
}
