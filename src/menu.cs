using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Scene names must match entries in the build settings or loading fails.
    /// </summary>
    public void PlayGame()
    {
        SceneManager.LoadScene("Part1");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
