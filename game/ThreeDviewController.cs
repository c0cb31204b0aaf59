using UnityEngine;

/// <summary>
/// Shows the 3-D preview models that fit the screen or settings tab (the avatar model of the chosen
/// gender), and moves the preview camera to a team's close-up and back.
/// </summary>
public class ThreeDviewController : MonoBehaviour
{
    public GameObject MaleAvatarModelGameObject;
    public GameObject FemaleAvatarModelGameObject;
    public GameObject MyTeamModelsGameObject;
    public GameObject OpponentTeamModelsGameObject;

    // The preview camera's close-up tweens: forward moves in, reverse moves back.
    public TweenPosition MyTeamCameraTween;
    public TweenPosition OpponentTeamCameraTween;

    public void Show(ScreenItem screenItem)
    {
        HideAllModels();
        if (screenItem == ScreenItem.MainMenu)
        {
            ShowAvatarModel();
        }
    }

    public void Show(SettingsTab settingsTab)
    {
        HideAllModels();
        switch (settingsTab)
        {
            case SettingsTab.Avatar:
                ShowAvatarModel();
                break;
            case SettingsTab.Team:
                ShowTeamModels();
                break;
        }
    }

    public void HideAllModels()
    {
        MaleAvatarModelGameObject.SetActive(false);
        FemaleAvatarModelGameObject.SetActive(false);
        MyTeamModelsGameObject.SetActive(false);
        OpponentTeamModelsGameObject.SetActive(false);
    }

    void ShowAvatarModel()
    {
        bool male = AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender == Gender.Male;
        MaleAvatarModelGameObject.SetActive(male);
        FemaleAvatarModelGameObject.SetActive(!male);
    }

    void ShowTeamModels()
    {
        MyTeamModelsGameObject.SetActive(true);
        OpponentTeamModelsGameObject.SetActive(true);
    }

    public void CameraPositionTweening()
    {
        MyTeamCameraTween.PlayForward();
    }

    public void CameraRePositionTweening()
    {
        MyTeamCameraTween.PlayReverse();
    }

    public void Camera2PositionTweening()
    {
        OpponentTeamCameraTween.PlayForward();
    }

    public void Camera2RePositionTweening()
    {
        OpponentTeamCameraTween.PlayReverse();
    }
}
