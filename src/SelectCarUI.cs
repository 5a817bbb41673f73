/*
 * Drives the car-selection screen from Carshower.selectedIndex, the records in
 * AssetsManager.carData and the coin balance stored in PlayerPrefs under "coins". changeSelect
 * refreshes the stat bars, the texts, the lock icons, the selection markers and the buy or play
 * button, then sets the LockMC overlay. onBuyClick pays from the balance before unlocking, and
 * onBackClick slides the three panels away.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Car-selection panel: shows stats, coins, price and lock state for the car at
/// Carshower.selectedIndex, and handles buy, play and back.
/// </summary>
[Serializable]
public class SelectCarUI : MonoBehaviour
{
    public GameObject ACC_label;
    public GameObject SPD_label;
    public GameObject LIFE_label;
    public GameObject CTRL_label;
    public GameObject CoinNum_label;
    public GameObject ChooseMove;
    public GameObject ChooseMove1;
    public GameObject ChooseMove2;
    public GameObject ChooseMove3;
    public GameObject Price_label;
    public GameObject Buy_Button;
    public GameObject Play_Button;
    public GameObject[] Points;
    public GameObject[] locks;
    public GameObject[] names;
    [NonSerialized]
    public static SelectCarUI instance;

    public virtual void Awake()
    {
        instance = this;
    }

    public virtual void Start()
    {
    }

    public virtual void onNextClick()
    {
        Carshower.instance().nextCar();
    }

    public virtual void onPrevClick()
    {
        Carshower.instance().prevCar();
    }

    public virtual void onBuyClick()
    {
        // checkCoins deducts and saves the coins first, so GameConfig.unlockCar runs only after
        // the balance has been paid.
        if (checkCoins()) GameConfig.unlockCar();
    }

    /// <summary>
    /// This is an iterator, so it must be started with StartCoroutine; calling it directly only
    /// creates the enumerator and moves nothing.
    /// </summary>
    public virtual System.Collections.IEnumerator onBackClick()
    {
        // Panels leave in the order 3, 2, 1, each moving to x equal to minus the real screen width
        // over 0.1 s, with starts 0.05 s apart.
        GameObject panel3 = ChooseMove3;
        Hash moveArgs3 = new Hash();
        moveArgs3.Add("x", -Constant.getRealWidth());
        moveArgs3.Add("time", 0.1f);
        iTween.moveTo(panel3, moveArgs3);
        yield return new WaitForSeconds(0.05f);
        GameObject panel2 = ChooseMove2;
        Hash moveArgs2 = new Hash();
        moveArgs2.Add("x", -Constant.getRealWidth());
        moveArgs2.Add("time", 0.1f);
        iTween.moveTo(panel2, moveArgs2);
        yield return new WaitForSeconds(0.05f);
        GameObject panel1 = ChooseMove1;
        Hash moveArgs1 = new Hash();
        moveArgs1.Add("x", -Constant.getRealWidth());
        moveArgs1.Add("time", 0.1f);
        iTween.moveTo(panel1, moveArgs1);
        yield return new WaitForSeconds(0.1f);
        // Once the last panel has started moving, the cars are repositioned, the back flag is
        // raised and the LockMC overlay is made fully transparent.
        StartUI.self.setCarsLocation();
        ArchorScript.isSelectBack = true;
        Color color = GameObject.Find("LockMC").guiTexture.color;
        color.a = 0;
        GameObject.Find("LockMC").guiTexture.color = color;
    }

    public virtual void onPlayClick()
    {
        // Loads scene index 2 without checking the lock here; changeSelect shows Play_Button only
        // for an unlocked car.
        Application.LoadLevel(2);
    }

    private bool checkCoins()
    {
        // Returns false without changing the balance when there is no record or too few coins.
        // Otherwise it subtracts the price and saves the result; for example, 800 coins and a
        // price of "500" leave 300.
        CarModel carData = (CarModel)AssetsManager.carData[Carshower.selectedIndex];
        if (carData == null)
        {
            return false;
        }
        else
        {
            int coins = PlayerPrefs.GetInt("coins");
            if (coins >= UnityBuiltins.parseInt(carData.price))
            {
                coins -= UnityBuiltins.parseInt(carData.price);
                PlayerPrefs.SetInt("coins", coins);
                return true;
            }
            return false;
        }
    }

    public virtual System.Collections.IEnumerator changeSelect()
    {
        if (AssetsManager.carData == null) yield break;
        CarModel carData = (CarModel)AssetsManager.carData[Carshower.selectedIndex];
        if (carData == null) yield break;
        // Each stat string is parsed to an int and multiplied by 100 to set the bar's x scale, so
        // an aSpeed of "3" gives a scale of 300.
        int accValue = UnityBuiltins.parseInt(carData.aSpeed) * 100;
        Vector3 scale = ACC_label.transform.localScale;
        scale.x = accValue;
        ACC_label.transform.localScale = scale;
        int speedValue = UnityBuiltins.parseInt(carData.maxSpeed) * 100;
        Vector3 speedScale = SPD_label.transform.localScale;
        speedScale.x = speedValue;
        SPD_label.transform.localScale = speedScale;
        int lifeValue = UnityBuiltins.parseInt(carData.life) * 100;
        Vector3 lifeScale = LIFE_label.transform.localScale;
        lifeScale.x = lifeValue;
        LIFE_label.transform.localScale = lifeScale;
        int controlValue = UnityBuiltins.parseInt(carData.control) * 100;
        Vector3 controlScale = CTRL_label.transform.localScale;
        controlScale.x = controlValue;
        CTRL_label.transform.localScale = controlScale;
        CoinNum_label.SendMessage("setText", PlayerPrefs.GetInt("coins") + string.Empty);
        // carIsUnlocked returning false shows the price, as in "COIN: 500"; true shows "OWNED".
        Price_label.SendMessage("setText", !AssetsManager.carIsUnlocked(Carshower.selectedIndex) ? "COIN: " + carData.price : "OWNED");
        // j runs from 1 to Points.Length and indexes locks and Points at j - 1, so slot j stands
        // for car j, and locks needs at least as many entries as Points.
        int j = 1;
        while (j <= Points.Length)
        {
            locks[j - 1].SetActiveRecursively(!AssetsManager.carIsUnlocked(j));
            Points[j - 1].SetActiveRecursively(j == Carshower.selectedIndex);
            // The buttons are switched only when selectedIndex falls within 1..Points.Length;
            // otherwise they keep their previous state.
            if (j == Carshower.selectedIndex)
            {
                Play_Button.SetActiveRecursively(AssetsManager.carIsUnlocked(j));
                Buy_Button.SetActiveRecursively(!AssetsManager.carIsUnlocked(j));
            }
            j++;
        }
        yield return new WaitForSeconds(0.5f);
        // The overlay alpha is 0 when carIsUnlocked is true and 1 otherwise, set only after a
        // half-second delay.
        int lockAlpha = AssetsManager.carIsUnlocked(Carshower.selectedIndex) ? 0 : 1;
        Color lockColor = GameObject.Find("LockMC").guiTexture.color;
        lockColor.a = lockAlpha;
        GameObject.Find("LockMC").guiTexture.color = lockColor;
        changeTips();
    }

    private void changeTips()
    {
    }

    public virtual void Main()
    {
    }
}
