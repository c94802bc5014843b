/*
 * Lazily created singleton holding player choices: second-pass flag, glass, slush flavor, tray
 * colour; defaults apply until set.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance;
    public bool IsSecond = false;
    public string GlassName = "buterfly-glass---big";
    public string SlushFlavor = "Banana";
    public string Traycolor = "Red";

    private GameManager() {
    }

    public static GameManager Instance
    {
        get {
            if (instance == null) {
                instance = new GameManager(); 
            }
            return instance;
        }
    }
}
