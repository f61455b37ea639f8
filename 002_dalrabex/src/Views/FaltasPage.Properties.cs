/*
 * Holds bindable state for a page: a loading flag, a lazily created list of image strings and the
 * current slide image, whose setters notify bindings only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Acr.UserDialogs;
using dalrabex.Helpers;
using dalrabex.Models;
using Microcharts;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    public partial class FaltasPage : BaseView
    {
        /// <summary>
        /// Starts true, so bindings see the page as loading before any data arrives.
        /// </summary>
        private bool _loading = true;
        public bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value) return;
                _loading = value;
                OnPropertyChanged();
            }
        }

        private List<string> _imageList;
        /// <summary>
        /// Created on first read and then reused, so every caller shares one list; adding items
        /// raises no notification.
        /// </summary>
        public List<string> ImageList => _imageList ?? (_imageList = new List<string>());

        private string _slideImage;
        public string SlideImage
        {
            get => _slideImage;
            set
            {
                if (_slideImage == value) return;
                _slideImage = value;
                OnPropertyChanged();
            }
        }

        private async void LoadData()
        {
        }
    }
}
