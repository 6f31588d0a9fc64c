namespace rIoTUi
{
    /// <summary>
    /// A combo box entry holding a value under a label; the combo boxes show and sort by Label.
    /// </summary>
    public class ComboBoxItem<T>
    {
        public string Label
        {
            get; set;
        }

        public T Value
        {
            get; set;
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
