/*
 * Backs a settings screen that edits the library and cache folder paths and a startup flag, and
 * reports path problems through INotifyDataErrorInfo. Setting either path raises PropertyChanged
 * and then schedules a validation that runs after a short delay. That validation checks both paths
 * under one lock and creates a missing folder when it can. It records each path's error, writes
 * each valid path into the shared App.Settings and saves, and raises ErrorsChanged for both paths.
 * The startup flag does not wait for validation; it is written to the settings and saved on every
 * set.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using BeatStar.Gui.Interfaces;
using BeatStar.Gui.Model;
using BeatStar.Gui.Patterns.Interfaces;
using BeatStar.Gui.Services.Interfaces;

using AbCommons.Commands;
using AbCommons.Helper;
using AbDefault;
using AbDefault.ViewModel.ViewModels.Settings;
using AbLanguage;

namespace BeatStar.Gui.ViewModel.ViewModels.ContentViewModels
{
    public class SettingsViewModel : SettingsViewModelBase, IBeatStarViewModel, INotifyDataErrorInfo
    {
        private IMediator _mediator;

        private Settings _settings;

        private IDialogService _dialogService;

        private string _libraryPath;

        public string LibraryPath
        {
            get => _libraryPath;

            set
            {
                // The field is set before Validate, because the delayed validation reads
                // _libraryPath rather than the setter's value.
                _libraryPath = value;
                InvokePropertyChanged();
                // Validate rechecks both paths, not only this one, so a valid cache path is saved
                // again here as well.
                Validate();
            }
        }

        private string _cachePath;

        public string CachePath
        {
            get => _cachePath;

            set
            {
                _cachePath = value;
                InvokePropertyChanged();
                Validate();
            }
        }

        /// <summary>
        /// There is no backing field, so reads and writes go straight to the shared settings
        /// object. Only an ArgumentException from Save is logged; any other exception reaches the
        /// caller.
        /// </summary>
        public bool ShowFavouriteOnStartup
        {
            get => _settings.ShowFavouriteOnStartup;

            set
            {
                _settings.ShowFavouriteOnStartup = value;
                InvokePropertyChanged();
                try { _settings.Save(); }
                catch (ArgumentException argEx) { AbstractApplication.Log?.Error(argEx); }
            }
        }

        public ICommand SelectCacheFolderCommand { get; set; }

        public ICommand SelectLibraryFolderCommand { get; set; }

        public SettingsViewModel(
                IDialogService dialogService,
                IMediator mediator,
                string userEmail)
            : base(
                AbstractApplication.AppInformation,
                App.Settings,
                AbstractApplication.Log,
                AbstractApplication.Language,
                userEmail)
        {
            // The shared settings are held before the two path setters run, because each setter
            // schedules a validation that writes into _settings.
            _settings = App.Settings;

            _dialogService = dialogService;
            _mediator = mediator;

            CachePath = _settings.CachePath;
            LibraryPath = _settings.LibraryPath;

            SelectCacheFolderCommand = new RelayCommand(SelectCacheFolder);
            SelectLibraryFolderCommand = new RelayCommand(SelectLibraryFolder);

            DebugHelper.IsDesignTime();
        }

        private object _lock = new object();
        /// <summary>
        /// Maps a property name to its current error list. RealValidation writes it, and HasErrors
        /// and GetErrors read it, all under _lock.
        /// </summary>
        private Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors
        {
            // A property whose list is empty counts as having no errors, so a path that was
            // checked and passed leaves HasErrors false.
            get { lock (_lock) { return _errors.Values.FirstOrDefault(l => l.Count > 0) != null; } }
        }

        private void SelectLibraryFolder(object obj)
        {
            if (_dialogService != null)
            {
                // A null or whitespace result leaves the current path as it is and starts no
                // validation.
                var s = _dialogService.ShowOpenFolderDialog();
                if (!string.IsNullOrWhiteSpace(s))
                {
                    LibraryPath = s;
                }
            }
        }

        private void SelectCacheFolder(object obj)
        {
            if (_dialogService != null)
            {
                var s = _dialogService.ShowOpenFolderDialog();
                if (!string.IsNullOrWhiteSpace(s))
                {
                    CachePath = s;
                }
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            List<string> list;
            // For a property that has not been validated yet, TryGetValue sets the out value to
            // null, so null is returned. Otherwise a copy is returned, taken under the validation lock.
            lock (_lock)
            {
                _errors.TryGetValue(propertyName, out list);
                return list?.ToList();
            }
        }

        public void RaiseErrorsChanged(string propertyName)
        {
            // Called from RealValidation while _lock is held, on whichever thread ran that
            // continuation, so handlers run there too.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        private void Validate()
        {
            // The task only sleeps for 20 ms, and the real check runs as its continuation. Each
            // path set schedules its own run, so two quick edits run RealValidation twice, one
            // after the other because of the lock.
            var validation = new Task(() =>
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(20));
            });

            validation.ContinueWith(_ => RealValidation());
            validation.Start();
        }

        private void RealValidation()
        {
            lock (_lock)
            {
                List<string> list;
                if (!this._errors.TryGetValue(nameof(LibraryPath), out list))
                {
                    list = new List<string>();
                }
                else
                {
                    // The list stored for a property is reused and cleared; GetErrors hands out
                    // copies, so a list it returned earlier keeps its errors.
                    list.Clear();
                }

                // Testing library directory
                string error = CheckDirectory(_libraryPath);
                if (!string.IsNullOrEmpty(error))
                {
                    list.Add(error);
                }
                // The list is stored back so that a newly created list is kept; a reused list is
                // stored again unchanged.
                this._errors[nameof(LibraryPath)] = list;

                // ErrorsChanged is raised either way, so bindings also clear an old error. Only a
                // path without errors is copied to the settings. For example, a blank library path
                // gets the PathIsNull message, and the saved LibraryPath keeps its old value.
                if (list.Count > 0)
                {
                    RaiseErrorsChanged(nameof(LibraryPath));
                }
                else
                {
                    _settings.LibraryPath = _libraryPath;
                    try { _settings.Save(); }
                    catch (ArgumentException argEx) { AbstractApplication.Log?.Error(argEx); }

                    RaiseErrorsChanged(nameof(LibraryPath));
                }

                #region cache
                if (!this._errors.TryGetValue(nameof(CachePath), out list))
                {
                    list = new List<string>();
                }
                else
                {
                    list.Clear();
                }

                // Testing cache directory
                error = CheckDirectory(_cachePath);
                if (!string.IsNullOrEmpty(error))
                {
                    list.Add(error);
                }
                // As above, the list is stored back so that a newly created list is kept.
                this._errors[nameof(CachePath)] = list;

                if (list.Count > 0)
                {
                    RaiseErrorsChanged(nameof(CachePath));
                }
                else
                {
                    // The cache path is saved separately from the library path, so a valid cache
                    // path is stored even when the library path has an error.
                    _settings.CachePath = _cachePath;
                    try { _settings.Save(); }
                    catch (ArgumentException argEx) { AbstractApplication.Log?.Error(argEx); }

                    RaiseErrorsChanged(nameof(CachePath));
                }
                #endregion
            }
        }

        /// <summary>
        /// Returns null when the directory exists or could be created, so a check can create the
        /// folder on disk as it runs. A null or whitespace path maps to the PathIsNull resource
        /// text. Any exception from CreateDirectory maps to PathIsNotValid.
        /// </summary>
        private string CheckDirectory(string directory)
        {
            string error = null;
            if (string.IsNullOrWhiteSpace(directory))
            {
                error = Application.Current.FindResource("BeatStar.Gui.SettingsView.Errors.PathIsNull") as string;
            }
            else if (!Directory.Exists(directory))
            {
                try
                {
                    Directory.CreateDirectory(directory);
                }
                catch (Exception)
                {
                    error = Application.Current.FindResource("BeatStar.Gui.SettingsView.Errors.PathIsNotValid") as string;
                }
            }

            return error;
        }
    }
}
