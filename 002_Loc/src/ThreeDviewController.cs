using UnityEngine;

/// <summary>
/// Shows the 3-D preview models that fit the screen or settings tab, and moves the preview camera
/// to a team's close-up and back.
/// </summary>
public class ThreeDviewController : MonoBehaviour
{
    public GameObject AvatarModelGameObject;
    public GameObject MyTeamModelsGameObject;
    public GameObject OpponentTeamModelsGameObject;

    // The preview camera's close-up tweens: forward moves in, reverse moves back.
    public TweenPosition MyTeamCameraTween;
    public TweenPosition OpponentTeamCameraTween;

    public void Show(ScreenItem screenItem)
    {
        HideAllModels();
        if (screenItem == ScreenItem.MainMenu || screenItem == ScreenItem.AvatarSettings)
        {
            AvatarModelGameObject.SetActive(true);
        }
        else if (screenItem == ScreenItem.TeamSettings)
        {
            ShowTeamModels();
        }
    }

    public void Show(SettingsTab settingsTab)
    {
        HideAllModels();
        switch (settingsTab)
        {
            case SettingsTab.Avatar:
                AvatarModelGameObject.SetActive(true);
                break;
            case SettingsTab.Team:
            case SettingsTab.MyTeam:
            case SettingsTab.OppentTeam:
                ShowTeamModels();
                break;
        }
    }

    public void HideAllModels()
    {
        AvatarModelGameObject.SetActive(false);
        MyTeamModelsGameObject.SetActive(false);
        OpponentTeamModelsGameObject.SetActive(false);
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
