/*
 * Drives engine and turbine audio from the controller's state, gated by the PlayerPrefs int
 * "Audio", where 0 means sound on. When sound is on, it shows the on sprite, unmutes the engine,
 * eases its pitch toward an RPM-based target and sets volume from throttle and RPM. When sound is
 * off, it shows the off sprite and mutes the engine.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{

    private float oldPitch;
    private float targetPitch;
    private float targetVolume;
    public void Main(CarController controller)
    {

        // GetInt returns 0 for a missing key, so sound defaults to on.
        int sound = PlayerPrefs.GetInt("Audio");

        if (sound == 0)
        {
            GameObjectArray.instance.soundImage.sprite = GameObjectArray.instance.SoundOn;

            if (controller.engine.sound != null)
            {
                controller.engine.sound.mute = false;
                oldPitch = controller.engine.sound.pitch;


                targetPitch = 1f;
                // This divides by maxRpm, not by the RPM range. For example, with min 800, max
                // 8000 and current 4400, it adds 3600/8000*1.5 = 0.675, giving about 1.675 before
                // the ±0.1 jitter.
                targetPitch += (controller.engine.currentRpm - controller.engine.minRpm) / (controller.engine.maxRpm) * 1.5f;
                targetPitch += Random.Range(-0.1f, 0.1f);


                if (targetPitch > 10f)
                    targetPitch = 10f;

                // Under slow motion the pitch target is scaled by timeScale and eased faster.
                if (Time.timeScale < .9f)
                {
                    targetPitch *= Time.timeScale;
                    controller.engine.sound.pitch = Mathf.Lerp(oldPitch, targetPitch, 15f * Time.deltaTime);
                }
                else
                {

                    // Pitch rises faster (rate 8) than it falls (rate 5).
                    if (oldPitch < targetPitch)
                        controller.engine.sound.pitch = Mathf.Lerp(oldPitch, targetPitch, 8f * Time.deltaTime);
                    else
                        controller.engine.sound.pitch = Mathf.Lerp(oldPitch, targetPitch, 5f * Time.deltaTime);
                }
                targetVolume = 0.3f;
                targetVolume += Mathf.Abs(controller.inputs.yAxis) * .1f;
                // With the same RPM numbers this adds 0.45*0.2 = 0.09, so full throttle gives
                // 0.3+0.1+0.09 = 0.49.
                targetVolume += ((controller.engine.currentRpm - controller.engine.minRpm) / (controller.engine.maxRpm)) * .2f;

                controller.engine.sound.volume = targetVolume;
            }


            if (controller.engine.hasTurbine)
            {

                // As turbine rpm nears maxRpm, volume climbs toward 0.1 and pitch from 0.1 toward
                // 0.6.
                controller.engine.turbine.sound.volume = ((controller.engine.turbine.rpm / controller.engine.turbine.maxRpm) * .1f);
                controller.engine.turbine.sound.pitch = ((controller.engine.turbine.rpm / controller.engine.turbine.maxRpm) * .5f) + .1f;
            }

        }
        else
        {
            GameObjectArray.instance.soundImage.sprite = GameObjectArray.instance.SoundOff;
            if (controller.engine.sound != null)
                controller.engine.sound.mute = true;
        }
    }
}
