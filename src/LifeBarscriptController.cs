using UnityEngine;
using UnityEngine.UI;
public class LifeBarscriptController : MonoBehaviour
{
    public Image HealthBar;

    public void UpdateHealthBar(int actuaHealth, int maxHealth)
    {
        // The float cast avoids integer division; 30 of 120 fills 0.25.
        float percentatge = (float)actuaHealth / maxHealth;
        HealthBar.fillAmount = percentatge;
    }

}
