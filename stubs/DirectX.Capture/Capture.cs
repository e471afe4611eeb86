/*
 * Stand-in for DirectX.Capture (video and audio capture over DirectShow). These machines have no
 * camera or microphone, so both device lists are empty; Capture only keeps its settings.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DirectX.Capture
{
    public class Filter
    {
        public string Name;
    }

    public class FilterCollection
    {
        private readonly List<Filter> filters = new List<Filter>();

        public int Count { get { return filters.Count; } }
        public Filter this[int index] { get { return filters[index]; } }
    }

    public class Filters
    {
        public FilterCollection VideoInputDevices = new FilterCollection();
        public FilterCollection AudioInputDevices = new FilterCollection();
    }

    public class Capture
    {
        public Capture(Filter videoDevice, Filter audioDevice) { }

        public double FrameRate { get; set; }
        public Size FrameSize { get; set; }
        public int AudioSamplingRate { get; set; }
        public short AudioSampleSize { get; set; }
        public string Filename { get; set; }
        public Control PreviewWindow { get; set; }
        public bool Capturing { get; private set; }

        public void Start() { Capturing = true; }
        public void Stop() { Capturing = false; }
        public void Dispose() { Capturing = false; }
    }
}
