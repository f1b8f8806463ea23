// Stand-in for NativeUI. It is not the real library: it holds only what the script calls. A menu
// takes the key that the player pressed this frame (GameState.PressedKey) and records itself in
// GameState.Menu when drawn, in place of the game's screen.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GTA;

namespace NativeUI
{
    public delegate void ListChangedEvent(UIMenu sender, UIMenuListItem listItem, int newIndex);

    /// <summary>
    /// A texture on screen; the stand-in draws no banner, so it keeps nothing.
    /// </summary>
    public class Sprite
    {
        public Sprite(string textureDictionary, string textureName, Point position, Size size)
        {
        }
    }

    public class UIMenuListItem
    {
        internal readonly string Text;
        internal readonly List<object> Items;

        public UIMenuListItem(string text, List<object> items, int index)
        {
            Text = text;
            Items = items;
            Index = index;
        }

        /// <summary>
        /// Setting it raises no event.
        /// </summary>
        public int Index { get; set; }
    }

    public class UIMenu
    {
        private readonly string title;
        private readonly string subtitle;
        private readonly List<UIMenuListItem> items = new List<UIMenuListItem>();
        private int selected;

        public UIMenu(string title, string subtitle)
        {
            this.title = title;
            this.subtitle = subtitle;
        }

        public event ListChangedEvent OnListChange;

        public bool Visible { get; set; }

        public void SetBannerType(Sprite banner)
        {
        }

        public void AddItem(UIMenuListItem item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Keys.None takes the key the player pressed this frame. Up and Down select an item, Left
        /// and Right step the selected list (wrapping) and raise OnListChange, Back hides the menu.
        /// </summary>
        public void ProcessControl(Keys key = Keys.None)
        {
            if (key == Keys.None) key = GameState.PressedKey;
            switch (key)
            {
                case Keys.Up:
                    selected = (selected + items.Count - 1) % items.Count;
                    break;
                case Keys.Down:
                    selected = (selected + 1) % items.Count;
                    break;
                case Keys.Left:
                case Keys.Right:
                    UIMenuListItem item = items[selected];
                    item.Index = (item.Index + (key == Keys.Right ? 1 : item.Items.Count - 1)) % item.Items.Count;
                    OnListChange?.Invoke(this, item, item.Index);
                    break;
                case Keys.Back:
                    Visible = false;
                    break;
            }
        }

        public void Draw()
        {
            if (!Visible) return;
            GameState.Menu.Add(title + " | " + subtitle);
            for (int i = 0; i < items.Count; i++)
                GameState.Menu.Add((i == selected ? "> " : "  ") + items[i].Text + " < " + items[i].Items[items[i].Index] + " >");
        }
    }
}
