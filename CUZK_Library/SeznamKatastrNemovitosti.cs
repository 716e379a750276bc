/*
 * Wraps one code-list web service client to look up districts, municipalities and municipality
 * parts by code or by name, and maps the service's response rows into DatoveTridyKatastru objects.
 * The constructor loads credentials into the shared client and may open it; every lookup method
 * then reuses that same client instance. Each lookup builds a request whose "kde" condition holds
 * either a code or a name, sends only the inner request type, and copies the needed fields from
 * the response. The name searches chain further lookups, so one search can cause many extra
 * service calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CUZK_Library.CiselnikReference;
using System.Security;
using System.Net;

namespace CUZK_Library
{
    public class SeznamKatastrNemovitosti
    {
        /// <summary>
        /// Created with the object and shared by every lookup, so the constructor's credentials
        /// apply to all later calls.
        /// </summary>
        readonly ciselnikClient client = new ciselnikClient();

        public SeznamKatastrNemovitosti(string userNameClient, SecureString passwordClient)
        {
            try
            {
                // Turns the SecureString into a plain string, because the client's user-name
                // credential only takes a string password.
                string decryptedPassword = new NetworkCredential(string.Empty, passwordClient).Password;
                client.ClientCredentials.UserName.UserName = userNameClient;
                client.ClientCredentials.UserName.Password = decryptedPassword;
                // Sets an empty Windows credential, so the user name and password above are the
                // only credentials given.
                client.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential();
                // The client is opened here only when both the user name and the password are
                // non-empty; otherwise it is left unopened.
                if (userNameClient != string.Empty && passwordClient.Length != 0)
                {
                    client.Open();
                }
            }
            catch (Exception)
            {
                // Abort puts the client in a closed state whatever its current state; the bare
                // throw then rethrows the original exception with its stack trace unchanged.
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// Reads only the first returned district; if the response or its district list is null, it
        /// returns a new OkresKatastr with its properties unset.
        /// </summary>
        public DatoveTridyKatastru.OkresKatastr OkresPodleKodu(string kodOkresu)
        {
            var okres = new DatoveTridyKatastru.OkresKatastr();

            SeznamOkresuRequestTypeKdeKodOkresu listOkresupodlekodu = new SeznamOkresuRequestTypeKdeKodOkresu
            {
                Item = kodOkresu
            };

            // Only the inner SeznamOkresuRequest1 is passed to the service; the outer request
            // object just builds it up.
            seznamOkresuRequest request = new seznamOkresuRequest();
            request.SeznamOkresuRequest1 = new SeznamOkresuRequestType();
            request.SeznamOkresuRequest1.kde = new SeznamOkresuRequestTypeKde();
            request.SeznamOkresuRequest1.kde.Item = listOkresupodlekodu;

            SeznamOkresuResponseType response = client.seznamOkresu(request.SeznamOkresuRequest1);

            // When the response or its district list is null, the empty district created above is
            // returned.
            if (response != null)
            {
                if (response.okres != null)
                {
                    okres = new DatoveTridyKatastru.OkresKatastr
                    {
                        KodOkresu = response.okres[0].kod,
                        NazevOkresu = response.okres[0].nazev
                    };
                    return okres;
                }

            }

            return okres;
        }

        /// <summary>
        /// Same pattern as OkresPodleKodu: only the first returned municipality is mapped,
        /// including its district code, which SeznamCastiObci passes on to the district lookup.
        /// </summary>
        public DatoveTridyKatastru.ObecKatastr ObecPodleKodu(string kodObce)
        {
            var obec = new DatoveTridyKatastru.ObecKatastr();

            SeznamObciRequestTypeKdeKodObce listObcepodlekodu = new SeznamObciRequestTypeKdeKodObce
            {
                Item = kodObce
            };

            seznamObciRequest request = new seznamObciRequest();
            request.SeznamObciRequest1 = new SeznamObciRequestType();
            request.SeznamObciRequest1.kde = new SeznamObciRequestTypeKde();
            request.SeznamObciRequest1.kde.Item = listObcepodlekodu;

            SeznamObciResponseType response = client.seznamObci(request.SeznamObciRequest1);


            if (response != null && response.obec != null)
            {
                obec = new DatoveTridyKatastru.ObecKatastr
                {
                    KodObce = response.obec[0].kod,
                    NazevObce = response.obec[0].nazev,
                    KodOkresu = response.obec[0].okresKod,
                };
                return obec;
            }

            return obec;
        }

        /// <summary>
        /// Returns every part of one municipality. It does not fill the municipality or district
        /// names, and an absent part list gives an empty list.
        /// </summary>
        public List<DatoveTridyKatastru.CastObceKatastr> SeznamCastiObciPodleKodu(string kodObce)
        {
            var seznamCastObci = new List<DatoveTridyKatastru.CastObceKatastr>();

            SeznamCastiObciRequestTypeKdeKodObce listObcepodlekodu = new SeznamCastiObciRequestTypeKdeKodObce
            {
                Item = kodObce
            };

            seznamCastiObciRequest request = new seznamCastiObciRequest();
            request.SeznamCastiObciRequest1 = new SeznamCastiObciRequestType();
            request.SeznamCastiObciRequest1.kde = new SeznamCastiObciRequestTypeKde();
            request.SeznamCastiObciRequest1.kde.Item = listObcepodlekodu;

            SeznamCastiObciResponseType response = client.seznamCastiObci(request.SeznamCastiObciRequest1);


            if (response.castObce != null)
            {
                foreach (var radek in response.castObce)
                {
                    seznamCastObci.Add(new DatoveTridyKatastru.CastObceKatastr
                    {
                        KodCastiObce = radek.kod,
                        NazevCastiObce = radek.nazev,
                        KodObce = radek.obecKod,
                    });
                }
                return seznamCastObci;
            }

            return seznamCastObci;
        }

        /// <summary>
        /// A name search that also fills each part's municipality and district names. The first
        /// result message from the service, or null if there is none, is passed back in zprava.
        /// </summary>
        public List<DatoveTridyKatastru.CastObceKatastr> SeznamCastiObci(string nazevCastiObce,
                                                                         out ZpravaServeruType zprava,
                                                                        bool uplnyNazevCastiObce = false)
        {
            var seznamCastObci = new List<DatoveTridyKatastru.CastObceKatastr>();

            SeznamCastiObciRequestTypeKdeNazevCastiObce listCastiObcipodlenazvu = new SeznamCastiObciRequestTypeKdeNazevCastiObce
            {
                Item = uplnyNazevCastiObce ? nazevCastiObce : "%" + nazevCastiObce + "%"
            };

            seznamCastiObciRequest request = new seznamCastiObciRequest();
            request.SeznamCastiObciRequest1 = new SeznamCastiObciRequestType();
            request.SeznamCastiObciRequest1.kde = new SeznamCastiObciRequestTypeKde();
            request.SeznamCastiObciRequest1.kde.Item = listCastiObcipodlenazvu;

            SeznamCastiObciResponseType response = client.seznamCastiObci(request.SeznamCastiObciRequest1);

            zprava = response.vysledek?.FirstOrDefault();

            if (response.castObce != null)
            {
                foreach (var radek in response.castObce)
                {
                    // Each row costs two more service calls, so 10 parts mean 20 extra requests.
                    // An unknown municipality gives an empty object, whose unset KodOkresu is then
                    // sent to the district lookup.
                    var obec = ObecPodleKodu(radek.obecKod);
                    var okres = OkresPodleKodu(obec.KodOkresu);

                    seznamCastObci.Add(new DatoveTridyKatastru.CastObceKatastr
                    {
                        KodCastiObce = radek.kod,
                        NazevCastiObce = radek.nazev,
                        KodObce = radek.obecKod,
                        NazevObce = obec.NazevObce,
                        KodOkresu = okres.KodOkresu,
                        NazevOkresu = okres.NazevOkresu
                    });
                }
                return seznamCastObci;
            }

            return seznamCastObci;
        }



        /// <summary>
        /// A name search for municipalities. Each municipality found also gets its parts through
        /// SeznamCastiObciPodleKodu, so N results take N+1 service calls.
        /// </summary>
        public List<DatoveTridyKatastru.ObecKatastr> SeznamObci(string nazevObce, bool uplnyNazevObce = false)
        {
            var seznamObci = new List<DatoveTridyKatastru.ObecKatastr>();

            SeznamObciRequestTypeKdeNazevObce listObcepodlenazvu = new SeznamObciRequestTypeKdeNazevObce();
            seznamObciRequest request = new seznamObciRequest();

            request.SeznamObciRequest1 = new SeznamObciRequestType();
            request.SeznamObciRequest1.kde = new SeznamObciRequestTypeKde();

            // Both branches set the same condition object; they differ only in whether the percent
            // signs are added.
            if (!uplnyNazevObce)
            {
                listObcepodlenazvu.Item = "%" + nazevObce + "%";
                request.SeznamObciRequest1.kde.Item = listObcepodlenazvu;
            }
            else
            {
                listObcepodlenazvu.Item = nazevObce;
                request.SeznamObciRequest1.kde.Item = listObcepodlenazvu;
            }

            SeznamObciResponseType response = client.seznamObci(request.SeznamObciRequest1);

            // If no municipalities are returned, the result is an empty list and no part lookups
            // are made.
            if (response.obec != null)
            {
                foreach (var radek in response.obec)
                {
                    seznamObci.Add(new DatoveTridyKatastru.ObecKatastr
                    {
                        KodObce = radek.kod,
                        NazevObce = radek.nazev,
                        KodOkresu = radek.okresKod,
                        SeznamCastiObci = SeznamCastiObciPodleKodu(radek.kod)
                    });
                }
                return seznamObci;
            }

            return seznamObci;
        }
    }
}
