/*
 * Lets the player browse cars in the garage, buy them with diamonds and move on to the game. Only
 * the car at carIndex is active. carIndex reads and writes DataManager.currentCar, so the choice
 * persists and every arrow press saves it. After each change, mUpdate refreshes the arrows, the
 * buy button with its price, and the play button.
 */
using UnityEngine;

public class Garage : CustomUnitySingleton<Garage>
{
	public GameObject menuPanel;
	public GameObject garageObject = null;
	public GameObject buyButton;
	public UILabel buyLabel;
	public GameObject playButton;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject[] carsArray;

    /// <summary>
    /// Diamond price per car index, so carsArray must not have more than 16 entries; car 0 costs
    /// nothing.
    /// </summary>
    private readonly int[] carPricesDiamonds = new[] {0, 1, 3, 5, 10, 15, 20, 25, 35, 50, 60, 75, 80, 90, 90, 100};

    private void OnEnable()
    {
        CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
        CustomUnitySingleton<UserInterface>.Instance.setBasePanel(menuPanel);
		garageObject.SetActive(true);
		for(int i = 0; i < carsArray.Length; i++) {
			carsArray[i].SetActive(i == carIndex);
		}
		print(carsArray.Length);
		mUpdate();
    }

    private void OnDisable()
    {
       if(garageObject != null) {
			garageObject.SetActive(false);
		}
    }

	public void clickNext()
    {
        if (isCarBought)
        {
           CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Game);
        }
    }

    public void clickRight()
    {
        // The arrows stop at the ends rather than wrapping.
        if (carIndex < carsArray.Length - 1) {
            carsArray[carIndex].SetActive(false);
            carsArray[++carIndex].SetActive(true);
			mUpdate();
        }
    }

    public void clickLeft()
    {
        if (carIndex > 0) {
            carsArray[carIndex].SetActive(false);
            carsArray[--carIndex].SetActive(true);
			mUpdate();
        }
    }

    void mUpdate() {
        CustomUnitySingletonPersistent<DataManager>.Instance.currentCar = carIndex;
		// The arrows hide at the first and last car, matching the bounds checks in clickLeft and
		// clickRight.
		leftButton.SetActive(carIndex != 0);
		rightButton.SetActive(carIndex != carsArray.Length - 1);
		buyButton.SetActive(!isCarBought);
		buyLabel.text = "Buy for " + carPricesDiamonds[carIndex];
		playButton.SetActive(isCarBought);
    }

    public void clickBuy()
    {
	    if (!isCarBought)
	    {
		    // Diamonds are deducted before buyNewCar records ownership; without enough diamonds
		    // the store panel opens instead.
		    if (CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds >= carPricesDiamonds[carIndex])
		    {
			    CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds -= carPricesDiamonds[carIndex];
				CustomUnitySingletonPersistent<DataManager>.Instance.buyNewCar(carIndex);
				mUpdate();
		    }
		    else
		    {
			    CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.storePanel);
		    }
	    }
    }

	public bool isCarBought {
		get {
			// Car 0 always counts as owned, and in the Web game type every car does.
			return carIndex == 0 || CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.boughtCars[carIndex] || CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web;
		}
	}

	private int carIndex {
		set {
            CustomUnitySingletonPersistent<DataManager>.Instance.currentCar = value;
		}
		get {
            return CustomUnitySingletonPersistent<DataManager>.Instance.currentCar;
		}
	}
}
