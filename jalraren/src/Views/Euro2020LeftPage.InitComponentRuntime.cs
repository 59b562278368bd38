/*
 * Builds this page's visual tree from its XAML markup at runtime and then binds each named element
 * in that markup to a field of the same name, so the rest of the class can work with the controls
 * directly. Every lookup depends on the markup already being loaded, so the single method here
 * must run before any of those fields are used.
 */
using jalraren.Models;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace jalraren.Views

{
    public partial class Euro2020LeftPage : LeaguesPage
    {
        /// <summary>
        /// Does the same job as a generated component initializer, but resolves every element by
        /// its string name at runtime, so a name changed in the XAML is not caught until this
        /// method runs.
        /// </summary>
        private void __InitComponentRuntime ()
        {
            // Loading must come first: the named elements only exist in this page's name scope
            // once the markup for this exact type has been parsed. Every FindByName call below
            // depends on it.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(global::jalraren.Views.Euro2020LeftPage));
            // Each lookup casts to the stated control type. A name missing from the markup gives
            // null, and an element whose XAML type differs from the requested one makes the cast
            // throw.
            scrollbar = this.FindByName<global::Xamarin.Forms.ScrollView> ("scrollbar");
            btnlayout = this.FindByName<global::Xamarin.Forms.StackLayout> ("btnlayout");
            puanfrm = this.FindByName<global::Xamarin.Forms.Frame> ("puanfrm");
            puanbtn = this.FindByName<global::Xamarin.Forms.Button> ("puanbtn");
            haberfrm = this.FindByName<global::Xamarin.Forms.Frame> ("haberfrm");
            haberbtn = this.FindByName<global::Xamarin.Forms.Button> ("haberbtn");
            fiksturfrm = this.FindByName<global::Xamarin.Forms.Frame> ("fiksturfrm");
            fiksturbtn = this.FindByName<global::Xamarin.Forms.Button> ("fiksturbtn");
            golfrm = this.FindByName<global::Xamarin.Forms.Frame> ("golfrm");
            golbtn = this.FindByName<global::Xamarin.Forms.Button> ("golbtn");
            tahminfrm = this.FindByName<global::Xamarin.Forms.Frame> ("tahminfrm");
            tahminbtn = this.FindByName<global::Xamarin.Forms.Button> ("tahminbtn");
            // From PointTable through lvStandingStatus, the elements are the picker, the filter
            // frames with their buttons, the header and the lists that belong to the PointTable
            // area.
            PointTable = this.FindByName<global::Xamarin.Forms.StackLayout> ("PointTable");
            pckGruplar = this.FindByName<global::Xamarin.Forms.Picker> ("pckGruplar");
            puanbtnlayout = this.FindByName<global::Xamarin.Forms.StackLayout> ("puanbtnlayout");
            frmgeneral = this.FindByName<global::Xamarin.Forms.Frame> ("frmgeneral");
            btnAll = this.FindByName<global::Xamarin.Forms.Button> ("btnAll");
            frmhome = this.FindByName<global::Xamarin.Forms.Frame> ("frmhome");
            btnHome = this.FindByName<global::Xamarin.Forms.Button> ("btnHome");
            frmaway = this.FindByName<global::Xamarin.Forms.Frame> ("frmaway");
            btnAway = this.FindByName<global::Xamarin.Forms.Button> ("btnAway");
            header = this.FindByName<global::Xamarin.Forms.StackLayout> ("header");
            CouponCollectionView = this.FindByName<global::Xamarin.Forms.CollectionView> ("CouponCollectionView");
            lvStandingStatus = this.FindByName<global::Xamarin.Forms.ListView> ("lvStandingStatus");

            // From teamAdversite through matches, the elements belong to FiksturTable: a picker
            // row, a header with prebtn and nextbtn around the hafta label, and the matches list.
            teamAdversite = this.FindByName<global::Xamarin.Forms.StackLayout> ("teamAdversite");
            FiksturTable = this.FindByName<global::Xamarin.Forms.StackLayout> ("FiksturTable");
            teamAdversite2 = this.FindByName<global::Xamarin.Forms.StackLayout> ("teamAdversite2");
            fiksturpicker = this.FindByName<global::Xamarin.Forms.StackLayout> ("fiksturpicker");
            fixpicker = this.FindByName<global::Xamarin.Forms.Picker> ("fixpicker");
            headerfikstur = this.FindByName<global::Xamarin.Forms.StackLayout> ("headerfikstur");
            prebtn = this.FindByName<global::Xamarin.Forms.StackLayout> ("prebtn");
            hafta = this.FindByName<global::Xamarin.Forms.Label> ("hafta");
            nextbtn = this.FindByName<global::Xamarin.Forms.StackLayout> ("nextbtn");
            matches = this.FindByName<global::Xamarin.Forms.ListView> ("matches");

            // These are the StatisticsTab elements: typepicker feeds the headerstatistcs grid, sc1
            // and the PlayerTable list.
            StatisticsTab = this.FindByName<global::Xamarin.Forms.StackLayout> ("StatisticsTab");
            teamAdversite3 = this.FindByName<global::Xamarin.Forms.StackLayout> ("teamAdversite3");
            pickeristatistik = this.FindByName<global::Xamarin.Forms.StackLayout> ("pickeristatistik");
            typepicker = this.FindByName<global::Xamarin.Forms.Picker> ("typepicker");
            headerstatistcs = this.FindByName<global::Xamarin.Forms.Grid> ("headerstatistcs");
            sc1 = this.FindByName<global::Xamarin.Forms.Label> ("sc1");
            PlayerTable = this.FindByName<global::Xamarin.Forms.ListView> ("PlayerTable");

            // These are the EstimateTab elements: prepicker sits inside PredictionRoundPicker
            // above the estimatematchlist list.
            EstimateTab = this.FindByName<global::Xamarin.Forms.StackLayout> ("EstimateTab");
            PredictionRoundPicker = this.FindByName<global::Xamarin.Forms.StackLayout> ("PredictionRoundPicker");
            prepicker = this.FindByName<global::Xamarin.Forms.Picker> ("prepicker");
            teamAdversite4 = this.FindByName<global::Xamarin.Forms.StackLayout> ("teamAdversite4");
            estimatematchlist = this.FindByName<global::Xamarin.Forms.ListView> ("estimatematchlist");
            // NewsTab holds only the newslist list.
            NewsTab = this.FindByName<global::Xamarin.Forms.StackLayout> ("NewsTab");
            newslist = this.FindByName<global::Xamarin.Forms.ListView> ("newslist");
        }
    }
}
