namespace BrateRel.vt.root
{
    /// <summary>
    /// The scene a car model is built for: the home and garage cars, or the race's main and NPC
    /// cars.
    /// </summary>
    public enum ActiveLoadedScenes
    {
        Home,
        Garage,
        PlayMain,
        PlayNPC
    }
}
