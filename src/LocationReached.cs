/*
 * Ends a run when the vehicle reaches its destination. The car is frozen, its controller is
 * disabled and the guide arrow is hidden. For levels 0 to 2, the level's reward is added to the
 * coin total, the result panel texts are filled in, the coins are saved and the completed popup is
 * opened. Any other level number is frozen and marked complete but gets no reward or popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocationReached : MonoBehaviour
{
    public bool MissionComplete = false;


    void OnTriggerEnter(Collider other)
    {
        // MissionComplete is set inside this block, so a second entry into a Destination trigger
        // is ignored and the reward is paid only once.
        if (other.gameObject.tag == "Destination" && MissionComplete == false)
        {
            CarController car = GameObject.FindGameObjectWithTag("Vehicle").GetComponent<CarController>();
            GameObject vehicle = GameObject.FindGameObjectWithTag("Vehicle");
            // Making the rigidbody kinematic stops physics moving the car. Disabling CarController
            // also stops player input.
            vehicle.GetComponent<Rigidbody>().isKinematic = true;
            Debug.Log(car.velocity);
            car.enabled = false;

            GameObject Arrow = GameObject.FindGameObjectWithTag("Arrow");
            Arrow.SetActive(false);

            // The flag is set before any reward work, so the later steps cannot re-enter this
            // block.
            MissionComplete = true;

            int levelNumber = GetterSetter.LevelNumber;
            if (levelNumber == 0)
            {
                int coins = GetterSetter.Coins;
                // Worked example: with 100 coins and a reward of 50, coins becomes 150. The Reward
                // text shows 50, extra shows 000 and total shows 150.
                coins += LevelManager.instance.levels[GetterSetter.LevelNumber].reward;
                Debug.Log(LevelManager.instance.levels[GetterSetter.LevelNumber].reward);
                GetterSetter.Coins = coins;

                GameObjectArray.instance.Reward.text = LevelManager.instance.levels[GetterSetter.LevelNumber].reward.ToString();
                GameObjectArray.instance.extra.text = "000";
                GameObjectArray.instance.total.text = coins.ToString();

                Debug.Log(GetterSetter.Coins);
                PlayerPreferenceScript.SaveCoins();

                PrefabHolder.instance.OpenCompletedPopUp();
            }
            if (levelNumber == 1)
            {
                int coins = GetterSetter.Coins;
                coins += LevelManager.instance.levels[GetterSetter.LevelNumber].reward;
                Debug.Log(LevelManager.instance.levels[GetterSetter.LevelNumber].reward);
                GetterSetter.Coins = coins;

                GameObjectArray.instance.Reward.text = LevelManager.instance.levels[GetterSetter.LevelNumber].reward.ToString();
                GameObjectArray.instance.extra.text = "000";
                GameObjectArray.instance.total.text = coins.ToString();

                Debug.Log(GetterSetter.Coins);
                PlayerPreferenceScript.SaveCoins();

                PrefabHolder.instance.OpenCompletedPopUp();
            }
            if (levelNumber == 2)
            {
                int coins = GetterSetter.Coins;
                coins += LevelManager.instance.levels[GetterSetter.LevelNumber].reward;
                Debug.Log(LevelManager.instance.levels[GetterSetter.LevelNumber].reward);
                GetterSetter.Coins = coins;

                GameObjectArray.instance.Reward.text = LevelManager.instance.levels[GetterSetter.LevelNumber].reward.ToString();
                GameObjectArray.instance.extra.text = "000";
                GameObjectArray.instance.total.text = coins.ToString();

                Debug.Log(GetterSetter.Coins);
                PlayerPreferenceScript.SaveCoins();

                PrefabHolder.instance.OpenCompletedPopUp();
            }
        }

    }

}
