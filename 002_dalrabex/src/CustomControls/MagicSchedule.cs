/*
 * Renders one week of Horario lessons as a scrolling list of labels. The whole view is rebuilt
 * from scratch whenever Items or Data changes, or the contents of an observable Items collection
 * change. Draw finds the Monday of the week holding Data. For each of that week's seven days that
 * has lessons, it writes a day heading followed by the lessons in start order.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using dalrabex.Models;
using Xamarin.Forms;

namespace dalrabex.CustomControls
{
    // The week's timetable: the lessons in Items of the week that holds Data, day by day.
    public class MagicSchedule : ContentView
    {
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(nameof(Items), typeof(IEnumerable), typeof(MagicSchedule),
            propertyChanged: (b, o, n) =>
            {
                var schedule = (MagicSchedule)b;
                // Moving the handler from the old collection to the new one stops a replaced list
                // from still triggering redraws.
                if (o is INotifyCollectionChanged old) old.CollectionChanged -= schedule.OnItemsChanged;
                if (n is INotifyCollectionChanged items) items.CollectionChanged += schedule.OnItemsChanged;
                schedule.Draw();
            });
        /// <summary>
        /// Data defaults to today, so the current week shows until Data is set. Its time of day is
        /// ignored.
        /// </summary>
        public static readonly BindableProperty DataProperty = BindableProperty.Create(nameof(Data), typeof(DateTime), typeof(MagicSchedule), DateTime.Today,
            propertyChanged: (b, o, n) => ((MagicSchedule)b).Draw());

        public IEnumerable Items { get => (IEnumerable)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }
        public DateTime Data { get => (DateTime)GetValue(DataProperty); set => SetValue(DataProperty, value); }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Draw();

        void Draw()
        {
            // Counts back to Monday. For a Wednesday this is (3+6)%7 = 2 days; for a Sunday it is
            // (0+6)%7 = 6, so the week runs Monday to Sunday.
            var monday = Data.Date.AddDays(-(((int)Data.DayOfWeek + 6) % 7));
            // Items that are not Horario are skipped, and a null Items draws an empty week.
            var lessons = (Items?.OfType<Horario>() ?? Enumerable.Empty<Horario>()).ToList();
            var days = new StackLayout();
            for (var day = monday; day < monday.AddDays(7); day = day.AddDays(1))
            {
                // Matching uses only Inicio's date, so a lesson running past midnight is listed on
                // its start day.
                var ofDay = lessons.Where(l => l.Inicio.Date == day).OrderBy(l => l.Inicio).ToList();
                if (!ofDay.Any()) continue;
                // The pt-PT culture gives Portuguese day names whatever the device culture. Days
                // with no lessons were skipped above and get no heading.
                days.Children.Add(new Label { Text = day.ToString("dddd dd-MM", new CultureInfo("pt-PT")), FontAttributes = FontAttributes.Bold });
                foreach (var lesson in ofDay)
                    days.Children.Add(new Label { Text = $"{lesson.Inicio:HH:mm}-{lesson.Fim:HH:mm} {lesson.Disciplina} {lesson.Sala}" });
            }
            Content = new ScrollView { Content = days };
        }
    }
}
