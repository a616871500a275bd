/*
 * Drives an overlay built from a close button, a link button, a background image and an info
 * label. Start switches everything off, parks the close button at its hidden position and shrinks
 * the label to zero. Show switches the parts on, slides the button in, grows the label and fades
 * the background up. Hide reverses those tweens and, once the background fade ends, switches the
 * parts off and runs the optional callback. Every background fade goes through
 * updateBackgroundColor, which records progress so the next fade can start from the current tint.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ContestOverlayController : OverlayController
{
    [SerializeField]
    private RectTransform closeButton;
    [SerializeField]
    private GameObject linkButton;

    [SerializeField]
    private Image backgroundImage;
    [SerializeField]
    private Text infoLabel;

    public Color activeBackgroundColor;

    /// <summary>
    /// Fade position from 0 (clear) to 1 (activeBackgroundColor), written on every fade tween step
    /// and used as the start of the next fade.
    /// </summary>
    private float backgroundColorProgress;

    public float backgroundAppearDuration = 0.6f;
    public float backgroundDisappearDuration = 0.2f;

    /// <summary>
    /// Anchored positions the close button slides between, for example from (-30, 240) to (30, 30)
    /// on show.
    /// </summary>
    private Vector2 closeButtonHiddenPos = new Vector2(-30f, 240f);
    private Vector2 closeButtonVisiblePos = new Vector2(30f, 30f);

    void Start()
    {
        closeButton.anchoredPosition = closeButtonHiddenPos;
        infoLabel.gameObject.SetActive(false);
        backgroundImage.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        linkButton.SetActive(false);
        backgroundImage.color = Color.clear;
        // At zero scale the label stays invisible until show scales it back to one.
        infoLabel.gameObject.transform.localScale = Vector3.zero;
    }

    public override void show()
    {
        infoLabel.gameObject.SetActive(true);
        backgroundImage.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        linkButton.SetActive(true);
        LeanTween.move(closeButton, closeButtonVisiblePos, backgroundAppearDuration).setEase(LeanTweenType.easeOutBack);
        LeanTween.scale(infoLabel.gameObject, Vector3.one, backgroundAppearDuration).setEase(LeanTweenType.easeInOutQuad);
        // Tweening from the current progress lets a show during an unfinished hide fade on from
        // where it is; that hide's fade is cancelled so its end does not switch the overlay off.
        LeanTween.cancel(backgroundImage.gameObject);
        LeanTween.value(backgroundImage.gameObject, updateBackgroundColor, backgroundColorProgress, 1f, backgroundAppearDuration);
    }

    public override void hide(Action callback = null)
    {
        LeanTween.move(closeButton, closeButtonHiddenPos, backgroundDisappearDuration).setEase(LeanTweenType.easeInBack);
        LeanTween.scale(infoLabel.gameObject, Vector3.zero, backgroundDisappearDuration).setEase(LeanTweenType.easeInOutQuad);
        // Objects are deactivated and the callback runs only after the fade ends.
        LeanTween.value(backgroundImage.gameObject, updateBackgroundColor, backgroundColorProgress, 0f, backgroundDisappearDuration).setDelay(0.2f).setOnComplete(delegate()
        {
            infoLabel.gameObject.SetActive(false);
            backgroundImage.gameObject.SetActive(false);
            closeButton.gameObject.SetActive(false);
            linkButton.SetActive(false);
            // The callback is optional, so it is only called when one was passed.
            if (callback != null)
            {
                callback();
            }
        });
    }

    private void updateBackgroundColor(float progress)
    {
        backgroundColorProgress = progress;
        // A progress of 0.5 gives a colour halfway between clear and the active colour, alpha
        // included.
        backgroundImage.color = Color.Lerp(Color.clear, activeBackgroundColor, backgroundColorProgress);
    }
}
