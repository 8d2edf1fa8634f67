/*
 * Shows one of four reward panels (coins, gold, energy or pills) with a signed count. It moves the
 * panel from a start position to an end position over one second while shrinking it. Each trigger
 * activates its own panel and hides the other three. A scale tween lasting 1.1 seconds ends the
 * animation, hides the panel and restores its full scale for the next use.
 */
using UnityEngine;


public class FeedbackTextPops : MonoBehaviour {

    public RectTransform coinsPanel, goldPanel, energyPanel, pillPanel;
    public UnityEngine.UI.Text coinsPanelText, goldPanelText, energyPanelText, pillPanelText;

    /// <summary>
    /// The text gets a "+" only for positive counts. A count of 0 shows "0" and -5 shows "-5".
    /// </summary>
    public void triggerCoins(Vector3 startPos, Vector3 endPos, int noOfCoins)
    {
        //Update panel images
        coinsPanel.gameObject.SetActive(true);
        goldPanel.gameObject.SetActive(false);
        energyPanel.gameObject.SetActive(false);
        pillPanel.gameObject.SetActive(false);

        //Update panel text
        if (noOfCoins > 0)
        { coinsPanelText.text = "+" + noOfCoins; }
        else
        { coinsPanelText.text = "" + noOfCoins; }

        //Update and tween panel transform
        coinsPanel.transform.position = startPos;

        // The move lasts 1.0 second, shorter than the 1.1-second scale tween, so the panel reaches
        // endPos before the completion callback hides it.
        LeanTween.move(coinsPanel.gameObject, endPos, 1.0f).setEase(LeanTweenType.easeInQuad);

        LeanTween.scale(coinsPanel.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 1.1f).setEase(LeanTweenType.easeInQuad).setOnComplete(
            () =>
            {
                coinsPanel.gameObject.SetActive(false);
                // Scale is reset to 1 after hiding, so the next trigger starts at full size
                // instead of the shrunken 0.8.
                coinsPanel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            });
    }

    public void triggerGold(Vector3 startPos, Vector3 endPos, int noOfGold)
    {
        //Update panel images
        coinsPanel.gameObject.SetActive(false);
        goldPanel.gameObject.SetActive(true);
        energyPanel.gameObject.SetActive(false);
        pillPanel.gameObject.SetActive(false);

        //Update panel text
        if (noOfGold > 0)
        { goldPanelText.text = "+" + noOfGold; }
        else
        { goldPanelText.text = "" + noOfGold; }

        //Update and tween panel transform
        goldPanel.transform.position = startPos;

        // Gold, energy and pills move with easeInCirc, while coins use easeInQuad.
        LeanTween.move(goldPanel.gameObject, endPos, 1.0f).setEase(LeanTweenType.easeInCirc);

        LeanTween.scale(goldPanel.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 1.1f).setEase(LeanTweenType.easeInQuad).setOnComplete(
            () =>
            {
                goldPanel.gameObject.SetActive(false);
                goldPanel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            });
    }

    public void triggerPills(Vector3 startPos, Vector3 endPos, int noOfPills)
    {
        //Update panel images
        coinsPanel.gameObject.SetActive(false);
        goldPanel.gameObject.SetActive(false);
        energyPanel.gameObject.SetActive(false);
        pillPanel.gameObject.SetActive(true);

        //Update panel text
        if (noOfPills > 0)
        { pillPanelText.text = "+" + noOfPills; }
        else
        { pillPanelText.text = "" + noOfPills; }

        //Update and tween panel transform
        pillPanel.transform.position = startPos;

        LeanTween.move(pillPanel.gameObject, endPos, 1.0f).setEase(LeanTweenType.easeInCirc);

        // Pills and energy shrink to half size, smaller than the 0.8 used for coins and gold.
        LeanTween.scale(pillPanel.gameObject, new Vector3(0.5f, 0.5f, 0.5f), 1.1f).setEase(LeanTweenType.easeInQuad).setOnComplete(
            () =>
            {
                pillPanel.gameObject.SetActive(false);
                pillPanel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            });
    }

    public void triggerEnergy(Vector3 startPos, Vector3 endPos, int noOfEnergy)
    {
        //Update panel images
        coinsPanel.gameObject.SetActive(false);
        goldPanel.gameObject.SetActive(false);
        energyPanel.gameObject.SetActive(true);
        pillPanel.gameObject.SetActive(false);

        //Update panel text
        if (noOfEnergy > 0)
        { energyPanelText.text = "+" + noOfEnergy; }
        else
        { energyPanelText.text = "" + noOfEnergy; }

        //Update and tween panel transform
        energyPanel.transform.position = startPos;

        LeanTween.move(energyPanel.gameObject, endPos, 1.0f).setEase(LeanTweenType.easeInCirc);

        LeanTween.scale(energyPanel.gameObject, new Vector3(0.5f, 0.5f, 0.5f), 1.1f).setEase(LeanTweenType.easeInQuad).setOnComplete(
            () =>
            {
                // As with the other panels, the hidden energy panel gets its scale restored to 1.
                energyPanel.gameObject.SetActive(false);
                energyPanel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            });
	}
}
