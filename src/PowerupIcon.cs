/*
 * Shows the powerup icon fully opaque while any powerup is active and hides it otherwise. Once
 * more than 12 seconds have passed since `powerupTime`, it blinks.
 */
using UnityEngine;

[System.Serializable]
public class PowerupIcon : MonoBehaviour
{
    float speed;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (Player.powerup_invincible || Player.powerup_magnet || Player.powerup_invisible)
        {
            Color _color = guiTexture.color;
            _color.a = 1;
            guiTexture.color = _color;
			
            if (Time.time - Player.powerupTime > 12)
            {
                // `speed` counts frames and is never reset. The alpha is (speed%20)/20, a ramp
                // from 0 to 0.95 that restarts every 20 frames; at speed 25 the alpha is 0.25.
                speed++;
                float temp = speed % 20 / 20;
                Color _color2 = guiTexture.color;
                _color2.a = temp;
                guiTexture.color = _color2;
            }
        }
        else
        {
            Color _color = guiTexture.color;
            _color.a = 0;
            guiTexture.color = _color;
        }
    }
}
