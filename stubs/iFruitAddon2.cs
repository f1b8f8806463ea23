// Stand-in for iFruitAddon2, the phone. It is not the real library: it holds only what the script
// calls. The player dials a contact through GameState.Dial; the phone's look (buttons, icons,
// wallpaper) is taken but not drawn.
using System.Collections.Generic;
using System.Drawing;
using GTA;

namespace iFruitAddon2
{
    public enum SoftKeyIcon
    {
        Fire,
        Police,
        Website
    }

    public delegate void ContactAnsweredEvent(iFruitContact contact);

    public class ContactIcon
    {
        public ContactIcon(string name)
        {
        }
    }

    public class Wallpaper
    {
        public static readonly Wallpaper BadgerDefault = new Wallpaper("BadgerDefault");

        public Wallpaper(string name)
        {
        }
    }

    public class iFruitContact
    {
        public iFruitContact(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public int DialTimeout { get; set; }
        public bool Active { get; set; }
        public ContactIcon Icon { get; set; }

        public event ContactAnsweredEvent Answered;

        internal void Answer()
        {
            Answered?.Invoke(this);
        }
    }

    public class CustomiFruit
    {
        public CustomiFruit()
        {
            Visible = true;
            GameState.Phone = this;
        }

        public Color CenterButtonColor { get; set; }
        public Color LeftButtonColor { get; set; }
        public Color RightButtonColor { get; set; }
        public SoftKeyIcon CenterButtonIcon { get; set; }
        public SoftKeyIcon LeftButtonIcon { get; set; }
        public SoftKeyIcon RightButtonIcon { get; set; }
        public List<iFruitContact> Contacts { get; } = new List<iFruitContact>();
        public bool Visible { get; set; }

        public void SetWallpaper(Wallpaper wallpaper)
        {
        }

        /// <summary>
        /// Answers the contact that the player dialled once its DialTimeout has passed.
        /// </summary>
        public void Update()
        {
            iFruitContact contact = GameState.DialledContact;
            if (contact == null || !Contacts.Contains(contact) || Game.GameTime - GameState.DialTime < contact.DialTimeout)
                return;
            GameState.DialledContact = null;
            contact.Answer();
        }
    }
}
