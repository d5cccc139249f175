// A stand-in for Unity's UI Text: writes out its content, its colour and whether it is shown.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        private string content = string.Empty;
        private Color tint = Color.black;

        public string text
        {
            get { return content; }
            set
            {
                Engine.Change(this, "text", "\"" + content + "\"", "\"" + value + "\"");
                content = value ?? string.Empty;
            }
        }

        public Color color
        {
            get { return tint; }
            set
            {
                Engine.Change(this, "colour", "colour " + tint, "colour " + value);
                tint = value;
            }
        }

        public override bool enabled
        {
            get { return base.enabled; }
            set
            {
                Engine.Change(this, "shown", base.enabled ? "shown" : "hidden", value ? "shown" : "hidden");
                base.enabled = value;
            }
        }
    }
}
