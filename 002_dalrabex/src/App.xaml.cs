/*
 * Sets up the Xamarin.Forms application when it is constructed. It registers data stores and
 * services with DependencyService, gives FFImageLoading an HttpClient built on a custom handler,
 * and then shows AppShell. The lifecycle overrides start App Center analytics and crash reporting
 * on start, and send a "RefreshSaldo" message on resume. A push action handler shows the received
 * action in an alert on the main thread.
 */
using System;
using System.Net.Http;
using FFImageLoading;
using FFImageLoading.Config;
using dalrabex.Core;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Models.Sige;
using dalrabex.Models.Carregamentos;
using dalrabex.PushNotifications;
using dalrabex.PushNotifications.Models;
using dalrabex.Services;
using dalrabex.Services.Dialog;
using dalrabex.Services.Educandos.Adendas;
using dalrabex.Services.Educandos.Avaliacao;
using dalrabex.Services.Educandos.Carregamentos;
using dalrabex.Services.Educandos.Comportamentos;
using dalrabex.Services.Educandos.Faltas;
using dalrabex.Services.Educandos.horario;
using dalrabex.Services.Educandos.InstrumentosDeAvaliacao;
using dalrabex.Services.Educandos.InovarVersion;
using dalrabex.Services.Educandos.Sumarios;
using dalrabex.Services.Escolas;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.SecureStorage;
using dalrabex.Services.Sige.Access;
using dalrabex.Services.Sige.Moves;
using dalrabex.Services.Sige.Refeicoes;
using dalrabex.Services.Sige.Saldo;
using dalrabex.Services.User;
using dalrabex.Services.UserPreference;
using dalrabex.Services.Educandos.Agenda;
using dalrabex.Services.Educandos.RegistoDiario;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using EscolaServer = dalrabex.Models.EscolaServer;

namespace dalrabex
{
    public partial class App : Xamarin.Forms.Application
    {
        public App()
        {
            InitializeComponent();

            // Each Register call maps a type to itself. DependencyService.Get, with its default
            // global-instance target, then hands out one shared instance per type, created on
            // first request.
            DependencyService.Register<MockDataStore>();

            // Every closed generic CacheDataStore<T> is a distinct type, so each cached model type
            // gets its own store. The two IEnumerableCacheWrapper entries hold cached collections
            // rather than single items.
            DependencyService.Register<CacheDataStore<Adenda>>();
            DependencyService.Register<CacheDataStore<Atendimento>>();
            DependencyService.Register<CacheDataStore<MovesSige>>();
            DependencyService.Register<CacheDataStore<AvaliacoesItem>>();
            DependencyService.Register<CacheDataStore<SaldoMio>>();
            DependencyService.Register<CacheDataStore<CacheItemURI>>();
            DependencyService.Register<CacheDataStore<ApiCarregamentoRegisto>>();
            DependencyService.Register<CacheDataStore<News>>();
            DependencyService.Register<CacheDataStore<EscolaServer>>();
            DependencyService.Register<CacheDataStore<IEnumerableCacheWrapper<AvaliacaoGlobal>>>();
            DependencyService.Register<CacheDataStore<IEnumerableCacheWrapper<AvaliacaoServer>>>();
            DependencyService.Register<RequestProvider>();
            DependencyService.Register<SecureStorageService>();

            DependencyService.Register<EscolasService>();
            DependencyService.Register<UserService>();
            DependencyService.Register<DialogService>();

            DependencyService.Register<FaltasService>();
            DependencyService.Register<ComportamentoService>();
            DependencyService.Register<HorarioService>();
            DependencyService.Register<SumariosService>();
            DependencyService.Register<AgendaService>();

            DependencyService.Register<MovesSigeService>();
            DependencyService.Register<RefeicoesService>();
            DependencyService.Register<AccessService>();
            DependencyService.Register<SaldoService>();

            DependencyService.Register<AdendasService>();

            DependencyService.Register<AvaliacaoService>();
            DependencyService.Register<CarregamentosService>();

            DependencyService.Register<NavigationService>();



            DependencyService.Register<InstrumentosDeAvaliacaoService>();

 
            DependencyService.Register<InovarVersionService>();

            DependencyService.Register<ComprasSigeService>();
            
            DependencyService.Register<UserPreferencesService>();

            DependencyService.Register<RegistoDiarioService>();
            DependencyService.Register<MessagesService>();
            DependencyService.Register<PerfilService>();

        
            // FFImageLoading sends its image requests through this HttpClient, so they pass
            // through AuthenticatedHttpImageClientHandler, which is constructed here with null.
            // Initialize runs before MainPage exists, so no page can load an image first.
            ImageService.Instance.Initialize(new Configuration {
                

                HttpClient = new HttpClient(new AuthenticatedHttpImageClientHandler(null)),
                
            });
            
            // This is set after every registration, so pages the shell builds can resolve services
            // through DependencyService.Get, which returns null for a type not yet registered.
            MainPage = new AppShell();
        }

        protected override void OnStart()
        {
            // Starts App Center on each launch with per-platform keys in one semicolon-separated
            // string, and enables the Analytics and Crashes modules.
            AppCenter.Start("ios=<your-ios-app-secret>;" +
            "android=<your-android-app-secret>;",
            typeof(Analytics), typeof(Crashes));
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
          
            // Sent with App as the sender. Only subscribers registered for sender type App and the
            // exact name "RefreshSaldo" receive it, which lets them reload when the app comes back
            // to the foreground.
            MessagingCenter.Send<App>(this, "RefreshSaldo");
        }

     
        /// <summary>
        /// Passes the push action on to the alert and ignores the sender.
        /// </summary>
        void NotificationActionTriggered(object sender, PushAction e)
        {
            ShowActionAlert(e);
        }

        void ShowActionAlert(PushAction action)
        {
            // The alert touches the UI, so it is moved to the main thread whatever thread raised
            // the event.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // MainPage?. skips the alert when no page is set. The continuation only checks for
                // failure, and when the alert task faults it rethrows the task's
                // AggregateException.
                MainPage?.DisplayAlert("PushDemo", $"{action} action received", "OK")
                    .ContinueWith(task =>
                    {
                        if (task.IsFaulted)
                        {
                            throw task.Exception;
                        }
                    });
            });
        }
    }
}
