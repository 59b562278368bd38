// Stand-in for the Xamarin.CommunityToolkit package: the MediaElement view (xct:MediaElement) and its MediaSource.
// Nothing is played here: when the view has a source and AutoPlay is on, the playback is recorded for the
// device stand-in to show.
using System.Diagnostics;
using Xamarin.CommunityToolkit.Core;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Core
{
    public class MediaSource
    {
        public string Uri { get; private set; }

        public static implicit operator MediaSource(string uri) => uri == null ? null : new MediaSource { Uri = uri };

        public override string ToString() => Uri;
    }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class MediaElement : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(MediaSource), typeof(MediaElement), propertyChanged: Play);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(MediaElement), true, propertyChanged: Play);

        /// <summary>
        /// Stored only: no controls are drawn, unlike the toolkit.
        /// </summary>
        public static readonly BindableProperty ShowsPlaybackControlsProperty =
            BindableProperty.Create(nameof(ShowsPlaybackControls), typeof(bool), typeof(MediaElement), false);

        public MediaSource Source
        {
            get { return (MediaSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        public bool ShowsPlaybackControls
        {
            get { return (bool)GetValue(ShowsPlaybackControlsProperty); }
            set { SetValue(ShowsPlaybackControlsProperty, value); }
        }

        /// <summary>
        /// The toolkit plays the media. Here a trace line is written instead, once for each change
        /// of Source or AutoPlay while both allow it.
        /// </summary>
        private static void Play(BindableObject bindable, object oldValue, object newValue)
        {
            var media = (MediaElement)bindable;
            if (media.AutoPlay && media.Source != null)
            {
                Trace.WriteLine("play video " + media.Source, "device");
            }
        }
    }
}
