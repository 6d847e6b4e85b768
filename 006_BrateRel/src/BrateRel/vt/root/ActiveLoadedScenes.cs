namespace BrateRel.vt.root
{
    /// <summary>
    /// The scene a car model is built for: the home and garage cars.
    /// </summary>
    public enum ActiveLoadedScenes
    {
        Home,
        Garage
    }
}
