/*
 * Hides the system cursor and moves a substitute cursor object to the mouse position every frame.
 * The button handlers either load the scene at nextSceneIndex asynchronously or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public int nextSceneIndex = 1;
    [SerializeField]
    private GameObject cursorObject;

    void Start()
    {
        Cursor.visible = false;
    }

    void Update()
    {
        UpdateCursorLocation();
    }

    public void StartNextScene()
    {
        SceneManager.LoadSceneAsync(nextSceneIndex);
    }

    public void Quit()
    {
        Application.Quit();
    }

    private void UpdateCursorLocation()
    {
        cursorObject.transform.position = Input.mousePosition;
    }
}
