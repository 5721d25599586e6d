namespace LGSE.Helpers
{
    /// <summary>
    /// One entry of a menu list. Name is the text drawn for it.
    /// </summary>
    public class MenuItems
    {
        public string Name;

        public MenuItems(string name)
        {
            Name = name;
        }
    }
}
