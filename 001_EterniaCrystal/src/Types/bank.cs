namespace EterniaCrystal.Types
{
    /// <summary>
    /// One entry of the two shared lists that precede the banked mana.
    /// </summary>
    public class bank
    {
        public string TypeName { get; set; }
        public byte Value { get; set; }
    }
}
