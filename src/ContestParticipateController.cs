/*
 * Lets the player toggle acceptance of the contest terms. Start reads the accepted state from
 * GameModel, and onAcceptTerms flips it. Each change writes the flag to PlayerPrefs, shows or
 * hides the check mark, and slides the button between its visible and hidden positions.
 */
using UnityEngine;

public class ContestParticipateController : MonoBehaviour
{
    public RectTransform fbButton;
    public GameObject checkBoxImage;

    private bool termsAreAccepted;

    private int fbButtonTween = 0;
    private Vector2 fbVisiblePos = new Vector2(0, 32);
    private Vector2 fbHiddenPos = new Vector2(-650, 32);

    private void Start()
    {
        // The button starts off-screen, so if the terms are already accepted it animates into view
        // on startup.
        fbButton.anchoredPosition = fbHiddenPos;
        termsAreAccepted = GameModel.Instance.contestTermsAccepted();

        updateButtons();
    }

    public void onAcceptTerms()
    {
        termsAreAccepted = !termsAreAccepted;
        updateButtons();
    }

    private void updateButtons()
    {
        if (termsAreAccepted)
        {
            termsAccepted();
        }
        else
        {
            termsNotAccepted();
        }
    }

    private void termsAccepted()
    {
        PlayerPrefs.SetInt(Constants.CONTEST_WINTER_2014_KEY, 1);

        checkBoxImage.SetActive(true);

        // Cancelling the running tween first stops quick repeated toggles from leaving two moves
        // fighting over the button's position.
        LeanTween.cancel(fbButton.gameObject, fbButtonTween);
        fbButtonTween = LeanTween.move(fbButton, fbVisiblePos, 0.3f).setEase(LeanTweenType.easeOutBack).id;
    }

    private void termsNotAccepted()
    {
        PlayerPrefs.SetInt(Constants.CONTEST_WINTER_2014_KEY, 0);

        checkBoxImage.SetActive(false);

        LeanTween.cancel(fbButton.gameObject, fbButtonTween);
        fbButtonTween = LeanTween.move(fbButton, fbHiddenPos, 0.3f).setEase(LeanTweenType.easeInBack).id;
    }

    public void showTerms()
    {
        Application.OpenURL(LanguageController.Instance.translate("info_conditions_of_participation_link"));
    }

}
