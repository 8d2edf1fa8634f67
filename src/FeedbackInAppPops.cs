using UnityEngine;


/// <summary>
/// Modal reward pop-up: it turns on raycasting and fades in a single panel, and okButton hides it
/// again.
/// </summary>
public class FeedbackInAppPops : MonoBehaviour {

    public RectTransform coinsPanel, goldPanel, energyPanel;
    public UnityEngine.UI.Text coinsPanelText, goldPanelText, energyPanelText;

    public void triggerCoins(int noOfCoins)
    {
        //Enable collider
        GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;

        //Set alpha to 0
        GetComponent<CanvasGroup>().alpha = 0;

        //Update panel images
        coinsPanel.gameObject.SetActive(true);
        goldPanel.gameObject.SetActive(false);
        energyPanel.gameObject.SetActive(false);

        coinsPanelText.text = "+" + noOfCoins;

        //Fade panel alpha
        LeanTween.value(gameObject, 0, 1, 0.3f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
           (float newVal) => { GetComponent<CanvasGroup>().alpha = newVal; }
        );


    }

    /// <summary>
    /// Same as triggerCoins, but shows the gold panel.
    /// </summary>
    public void triggerGold(int noOfGold)
    {
        //Enable collider
        GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;

        //Set alpha to 0
        GetComponent<CanvasGroup>().alpha = 0;

        //Update panel images
        coinsPanel.gameObject.SetActive(false);
        goldPanel.gameObject.SetActive(true);
        energyPanel.gameObject.SetActive(false);

        goldPanelText.text = "+" + noOfGold;

        //Fade panel alpha
        LeanTween.value(gameObject, 0, 1, 0.3f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
           (float newVal) => { GetComponent<CanvasGroup>().alpha = newVal; }
        );
    }

    /// <summary>
    /// Shows the energy panel; the amount is always written with a leading plus sign.
    /// </summary>
    public void triggerPills(int noOfEnergy)
    {
        //Enable collider
        GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;

        //Set alpha to 0
        GetComponent<CanvasGroup>().alpha = 0;

        //Update panel images
        coinsPanel.gameObject.SetActive(false);
        goldPanel.gameObject.SetActive(false);
        energyPanel.gameObject.SetActive(true);

        //Update panel text
        energyPanelText.text = "+" + noOfEnergy;

        //Fade panel alpha
        LeanTween.value(gameObject, 0, 1, 0.3f).setEase(LeanTweenType.easeInOutQuad).setOnUpdate(
           (float newVal) => { GetComponent<CanvasGroup>().alpha = newVal; }
        );
    }

    //Called by button clicked
    public void okButton()
    {
        //Disable collider
        GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;

        //Set alpha to 0
        GetComponent<CanvasGroup>().alpha = 0;

        //Update panel images
        coinsPanel.gameObject.SetActive(false);
        goldPanel.gameObject.SetActive(false);
        energyPanel.gameObject.SetActive(false);
    }
}
