// Stands in for CustomAvatarAnimationData of the CustomAvatarAnimation runtime, the sample
// library for keyframed avatar clips: a clip as loaded content.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace CustomAvatarAnimation
{
    /// <summary>
    /// A keyframed clip: its name, its length and its keyframes in time order.
    /// </summary>
    public class CustomAvatarAnimationData
    {
        string name;
        TimeSpan length;
        List<Keyframe> keyframes;

        public CustomAvatarAnimationData(string name, TimeSpan length, List<Keyframe> keyframes)
        {
            this.name = name;
            this.length = length;
            this.keyframes = keyframes;
        }

        public string Name
        {
            get { return name; }
        }

        public TimeSpan Length
        {
            get { return length; }
        }

        public List<Keyframe> Keyframes
        {
            get { return keyframes; }
        }

        /// <summary>
        /// Reads a clip placeholder for the content manager:
        /// &lt;CustomAvatarAnimationData&gt;&lt;Name&gt;Throw&lt;/Name&gt;&lt;Length&gt;1.0&lt;/Length&gt;&lt;/CustomAvatarAnimationData&gt;
        /// with Length in seconds. Placeholders hold no keyframes.
        /// </summary>
        internal static CustomAvatarAnimationData FromFile(string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            XmlElement root = document.DocumentElement;
            string clipName = root["Name"].InnerText;
            double seconds = double.Parse(root["Length"].InnerText, CultureInfo.InvariantCulture);
            return new CustomAvatarAnimationData(clipName, TimeSpan.FromSeconds(seconds), new List<Keyframe>());
        }
    }
}
