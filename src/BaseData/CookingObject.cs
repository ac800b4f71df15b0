namespace BaseData
{
    /// <summary>
    /// One object of a cooking step, named by its Resources path.
    /// </summary>
    public class CookingObject
    {
        public string ObjectName { get; set; }
    }
}
