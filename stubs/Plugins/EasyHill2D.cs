// Stand-in for the EasyHill2D course asset: the manager of the hill course, reset between races.
public class EasyHillManager
{
    private static EasyHillManager instance;

    public static EasyHillManager Instance()
    {
        if (instance == null)
        {
            instance = new EasyHillManager();
        }
        return instance;
    }

    /// <summary>
    /// Clears what the last race left; the stand-in holds no course state yet.
    /// </summary>
    public void ResetEasyHillManager()
    {
    }
}
