using System;
using System.Collections.Generic;
using System.Drawing;
using AlvoZo.XML.Applications;
using AlvoZo.XML.Projects;
using Shared.Core.Common;
using Shared.FeedbackClient;
using File = System.IO.File;
using Path = System.IO.Path;

namespace AlvoZo.Exporter.Obfuscator
{
    public class ObfuscatorImage : IComparable<ObfuscatorImage>, IDisposable
    {
        public event EventHandler<EventArgs<Image>> ImageChanged;

        /// <summary>
        /// The readonly fields fix which list is referenced, but the lists themselves can still be
        /// changed.
        /// </summary>
        public readonly PANObfuscatorProjectObfuscationList Obfuscations;
        public readonly List<Obfuscation> ObfuscationsPerformed;


        private Bitmap _bmpImage;
        public Bitmap Image { get => _bmpImage; set => _bmpImage = value; }

        private bool _bDone;
        public bool Done { get => _bDone; set => _bDone = value; }

        private int _iIndex;
        public int Index { get => _iIndex; set => _iIndex = value; }

        private string _strName;
        public string Name { get => _strName; set => _strName = value; }

        private string _strFileNameOriginal;
        public string FileNameOriginal { get => _strFileNameOriginal; set => _strFileNameOriginal = value; }

        public ObfuscatorImage()
            : base()
        {
            Obfuscations = new PANObfuscatorProjectObfuscationList();
            ObfuscationsPerformed = new List<Obfuscation>();
        }
        /// <summary>
        /// Stores the caller's list reference, so changes made elsewhere to that list show up here.
        /// </summary>
        public ObfuscatorImage(PANObfuscatorProjectObfuscationList list)
            : base()
        {
            Obfuscations = list;
            ObfuscationsPerformed = new List<Obfuscation>();
        }

        /// <summary>
        /// Uses the default culture-aware string ordering, where a null Name sorts first. A null
        /// other throws when its Name is read.
        /// </summary>
        public int CompareTo(ObfuscatorImage other)
        {
            return Comparer<string>.Default.Compare(this.Name, other.Name);
        }
       
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Setting Image to null makes a second call do nothing. Assigning a new Image through the
        /// setter does not dispose the old bitmap.
        /// </summary>
        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }

        /// <summary>
        /// The event args carry the current Image, which is null after Dispose.
        /// </summary>
        public void FireImageChanged()
        {
            ImageChanged?.Invoke(this, new EventArgs<Image>(Image));
        }
    }
}
