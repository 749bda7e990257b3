namespace EntradaNF
{
    /// <summary>Item de ComboBox com DataSource: DisplayMember "Display", ValueMember "Value".</summary>
    public class SourceComboBox
    {
        public SourceComboBox(int value, string display)
        {
            Value = value;
            Display = display;
        }

        public int Value { get; }

        public string Display { get; }
    }
}
