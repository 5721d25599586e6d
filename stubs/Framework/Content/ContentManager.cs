// Stands in for XNA 3.1's Microsoft.Xna.Framework.Content.ContentManager: loads assets, here
// from the plain placeholder files under the content root instead of built .xnb files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using CustomAvatarAnimation;

namespace Microsoft.Xna.Framework.Content
{
    /// <summary>
    /// Loads each asset once and hands out the same object after. The file is
    /// RootDirectory/asset plus the extension of the type asked for (.png, .spritefont, .wav,
    /// .fx, .x, .xml); a relative root is taken from the program's folder.
    /// </summary>
    public class ContentManager
    {
        /// <summary>
        /// Where the width and height of a PNG start: after the 8-byte signature, the IHDR
        /// chunk's length and type (4 bytes each).
        /// </summary>
        const int PngWidthOffset = 16;

        readonly object sync = new object();
        readonly Dictionary<string, object> loadedAssets = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
        {
        }

        public string RootDirectory { get; set; } = string.Empty;

        /// <summary>
        /// The asset of that name, read on the first call. A missing file throws
        /// ContentLoadException naming the asset.
        /// </summary>
        public virtual T Load<T>(string assetName)
        {
            lock (sync)
            {
                object asset;
                if (loadedAssets.TryGetValue(assetName, out asset))
                {
                    return (T)asset;
                }

                asset = ReadAsset(assetName, typeof(T));
                loadedAssets.Add(assetName, asset);
                return (T)asset;
            }
        }

        object ReadAsset(string assetName, Type type)
        {
            string extension = ExtensionFor(assetName, type);
            string root = RootDirectory;
            if (!Path.IsPathRooted(root))
            {
                root = Path.Combine(AppContext.BaseDirectory, root);
            }
            string path = Path.Combine(root, assetName + extension);
            if (!File.Exists(path))
            {
                throw new ContentLoadException("No content file for asset \"" + assetName + "\": " + path);
            }

            if (type == typeof(Texture2D))
            {
                return ReadTexture(assetName, path);
            }
            if (type == typeof(SpriteFont))
            {
                return ReadFont(path);
            }
            if (type == typeof(SoundEffect))
            {
                return new SoundEffect();
            }
            if (type == typeof(Effect))
            {
                return new Effect();
            }
            if (type == typeof(Model))
            {
                return new Model();
            }
            return CustomAvatarAnimationData.FromFile(path);
        }

        static string ExtensionFor(string assetName, Type type)
        {
            if (type == typeof(Texture2D))
            {
                return ".png";
            }
            if (type == typeof(SpriteFont))
            {
                return ".spritefont";
            }
            if (type == typeof(SoundEffect))
            {
                return ".wav";
            }
            if (type == typeof(Effect))
            {
                return ".fx";
            }
            if (type == typeof(Model))
            {
                return ".x";
            }
            if (type == typeof(CustomAvatarAnimationData))
            {
                return ".xml";
            }
            throw new ContentLoadException("The stand-in cannot load asset \"" + assetName + "\" as " + type.FullName + ".");
        }

        /// <summary>
        /// A texture of the size in the PNG header (big-endian width, then height).
        /// </summary>
        static Texture2D ReadTexture(string assetName, string path)
        {
            byte[] header = new byte[PngWidthOffset + 8];
            using (FileStream stream = File.OpenRead(path))
            {
                stream.ReadExactly(header, 0, header.Length);
            }
            int width = ReadBigEndian(header, PngWidthOffset);
            int height = ReadBigEndian(header, PngWidthOffset + 4);
            return new Texture2D(assetName, width, height);
        }

        static int ReadBigEndian(byte[] bytes, int offset)
        {
            return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
        }

        /// <summary>
        /// A font of the Size and Spacing of the font description XML.
        /// </summary>
        static SpriteFont ReadFont(string path)
        {
            XDocument document = XDocument.Load(path);
            float size = 0f;
            float spacing = 0f;
            foreach (XElement element in document.Descendants())
            {
                if (element.Name.LocalName == "Size")
                {
                    size = float.Parse(element.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (element.Name.LocalName == "Spacing")
                {
                    spacing = float.Parse(element.Value.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            return new SpriteFont(size, spacing);
        }
    }
}
