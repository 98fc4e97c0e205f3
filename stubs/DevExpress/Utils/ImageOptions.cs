// Stand-in for the DevExpress library (DevExpress.Utils image holders), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    /// <summary>The images of an element: raster, large, disabled and SVG.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ImageOptions : IDisposable
    {
        private Image _image, _largeImage, _disabledImage, _disabledLargeImage;
        private SvgImage _svgImage;
        public event EventHandler Changed;

        public Image Image { get { return _image; } set { _image = value; OnChanged(); } }
        public Image LargeImage { get { return _largeImage; } set { _largeImage = value; OnChanged(); } }
        public Image DisabledImage { get { return _disabledImage; } set { _disabledImage = value; OnChanged(); } }
        public Image DisabledLargeImage { get { return _disabledLargeImage; } set { _disabledLargeImage = value; OnChanged(); } }
        public SvgImage SvgImage { get { return _svgImage; } set { _svgImage = value; OnChanged(); } }
        public Size SvgImageSize { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public object ImageList { get { return Images; } set { Images = value; } }
        public string ImageUri { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public bool IsDisposing { get; private set; }
        public bool HasImage => _image != null || _svgImage != null;
        public bool HasSvgImage => _svgImage != null;

        /// <summary>The raster image to draw: the bitmap, else the SVG drawn at SvgImageSize (16x16 by default).</summary>
        public Image GetImage()
        {
            if (_image != null) return _image;
            if (_svgImage == null) return null;
            var size = SvgImageSize.IsEmpty ? new Size(16, 16) : SvgImageSize;
            return _svgImage.Render(size, null);
        }

        protected virtual void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Copies only the four raster images, the SVG image, SvgImageSize, ImageIndex and Images.
        /// LargeImageIndex, LargeImages, ImageUri, SvgImageColorizationMode and AllowGlyphSkinning
        /// keep their old values in this stub, whereas DevExpress's Assign copies these settings
        /// too.
        /// </summary>
        public virtual void Assign(ImageOptions source)
        {
            if (source == null) return;
            _image = source._image; _largeImage = source._largeImage; _disabledImage = source._disabledImage;
            _disabledLargeImage = source._disabledLargeImage; _svgImage = source._svgImage; SvgImageSize = source.SvgImageSize;
            ImageIndex = source.ImageIndex; Images = source.Images; OnChanged();
        }
        public virtual void Reset() { _image = _largeImage = _disabledImage = _disabledLargeImage = null; _svgImage = null; ImageIndex = -1; OnChanged(); }
        public void Dispose() { IsDisposing = true; }
    }

    /// <summary>Serialized form of an image collection kept in resources.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(ImageCollection owner) { }
        public List<Image> Images { get; } = new List<Image>();
    }

    /// <summary>A list of raster images addressed by index or key.</summary>
    public class ImageCollection : Component, IEnumerable<Image>, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public ImageCollection() { Images = new Images(); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public Images Images { get; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public Color TransparentColor { get; set; } = Color.Transparent;
        public ImageCollectionStreamer ImageStream
        {
            get { var s = new ImageCollectionStreamer(this); s.Images.AddRange(Images.InnerList); return s; }
            // Setting adds the streamed images after those already held and gives them empty keys,
            // while DevExpress replaces the collection's images with the streamed ones.
            set { if (value != null) foreach (var i in value.Images) Images.Add(i); }
        }
        public int Count => Images.Count;
        public Image this[int index] => Images[index];
        public Image this[string key] => Images[key];
        public void AddImage(Image image) { Images.Add(image); }
        public void AddImage(Image image, string key) { Images.Add(image, key); }
        public void Clear() { Images.Clear(); }
        public IEnumerator<Image> GetEnumerator() { return Images.InnerList.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The images of an ImageCollection, with their key names.</summary>
    public class Images : IEnumerable
    {
        internal readonly List<Image> InnerList = new List<Image>();
        private readonly List<string> _keys = new List<string>();
        public int Count => InnerList.Count;
        public Image this[int index] => index >= 0 && index < InnerList.Count ? InnerList[index] : null;
        public Image this[string key] { get { var i = _keys.IndexOf(key); return i < 0 ? null : InnerList[i]; } }
        public int Add(Image image) { return Add(image, string.Empty); }
        public int Add(Image image, string key) { InnerList.Add(image); _keys.Add(key ?? string.Empty); return InnerList.Count - 1; }
        public void AddRange(IEnumerable<Image> images) { foreach (var i in images) Add(i); }
        public void SetKeyName(int index, string name) { while (_keys.Count <= index) _keys.Add(string.Empty); _keys[index] = name; }
        public string[] Keys => _keys.ToArray();
        public int IndexOf(Image image) { return InnerList.IndexOf(image); }
        public void Remove(Image image) { var i = InnerList.IndexOf(image); if (i >= 0) { InnerList.RemoveAt(i); _keys.RemoveAt(i); } }
        public void Clear() { InnerList.Clear(); _keys.Clear(); }
        public IEnumerator GetEnumerator() { return InnerList.GetEnumerator(); }
    }

    /// <summary>A list of SVG images addressed by index or name.</summary>
    public class SvgImageCollection : Component, IEnumerable<SvgImage>, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly List<SvgImage> _images = new List<SvgImage>();
        private readonly List<string> _names = new List<string>();
        public SvgImageCollection() { }
        public SvgImageCollection(IContainer container) : this() { container?.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public Size ScaledImageSize => ImageSize;
        public int Count => _images.Count;
        public SvgImage this[int index] => index >= 0 && index < _images.Count ? _images[index] : null;
        public SvgImage this[string name] { get { var i = _names.IndexOf(name); return i < 0 ? null : _images[i]; } }
        public IList<string> Keys => _names;
        public void Add(SvgImage image) { Add(Guid.NewGuid().ToString("N"), image); }
        public void Add(string name, SvgImage image) { _images.Add(image); _names.Add(name); }
        public bool ContainsKey(string name) { return _names.Contains(name); }
        public int IndexOf(SvgImage image) { return _images.IndexOf(image); }
        public void Clear() { _images.Clear(); _names.Clear(); }
        public Image GetImage(int index) { return this[index]?.Render(ImageSize, null); }
        public Image GetImage(int index, Design.ISvgPaletteProvider palette) { return this[index]?.Render(ImageSize, palette); }
        public IEnumerator<SvgImage> GetEnumerator() { return _images.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
