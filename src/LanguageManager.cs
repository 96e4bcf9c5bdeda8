/*
 * Keeps the player-facing texts in the language whose index GameControl stores, as a singleton
 * that survives scene loads. Awake claims the static slot, marks the object persistent and fills
 * the fields through SetLanguage with the index GameControl has already loaded; any later copy of
 * the object removes itself. SetLanguage hands the index to GameControl first and then reads it
 * back, so GameControl decides which language is current and the texts follow its answer. Each
 * text is a row of five translations, and one local helper picks the column for every field.
 */
using UnityEngine;

/// <summary>
/// Persistent singleton holding the texts of the current language, one field per text. Awake puts
/// the saved language in place, so GameControl must be awake first.
/// </summary>
public class LanguageManager : MonoBehaviour
{
    /// <summary>
    /// Null until the first Awake; after that, other scripts read the current texts through it, as
    /// Program does with lang.options_language. Being static, it stays set across scene loads,
    /// along with the object that DontDestroyOnLoad keeps.
    /// </summary>
    public static LanguageManager lang;

    /// <summary>
    /// One field per text, each holding only the current language. They stay null until SetLanguage
    /// runs in Awake. Being public, they are serialized by Unity, but that first SetLanguage
    /// overwrites any value given in the Inspector. Each call of SetLanguage assigns every one of
    /// them, in this order.
    /// </summary>
    public string awaytext1, awaytext2, brownie, clicked_cash, clicked_idlecash, clicked_supercash, collect, cookie,
        cupcake, donut, donutdollars, durchsatz, dynHelp_arrow, intro_automate_done, intro_automate_rest,
        intro_automate_rest_100, intro_click, intro_dollar_earned1, intro_dollar_earned2, intro_dollar_earnmore,
        intro_dough, intro_factory, intro_factory_automate, intro_factory_automate_level, intro_factory_ingredients,
        intro_finish, intro_ingredient_earn, intro_ingredient_new, intro_shipping, intro_silo_dough, intro_start,
        intro_text, items, level, loading, messagebox_level_max, messagebox_no_dough, messagebox_no_dough_silo,
        messagebox_no_ingredients, noCash, noSuperCash, notification_24h_title, notification_24h_message,
        notification_24h_ticker, notification_ingredient_title, notification_ingredient_message,
        notification_ingredient_ticker, notification_ingredientsilo_title, notification_ingredientsilo_message,
        notification_ingredientsilo_ticker, notification_pastry_title, notification_pastry_message,
        notification_pastry_ticker, options_language, options_music, options_sound, pancake, shopstreet_unlocked,
        teig, tutorial_build_mode_automate, tutorial_build_mode_close, tutorial_build_mode_open, tutorial_buy_factory,
        tutorial_buy_lock, tutorial_buy_silo1, tutorial_buy_silo2, tutorial_ingredients, tutorial_produce,
        tutorial_sell;

    /// <summary>
    /// Runs when the component is added, which Program.LaunchScene does right after adding
    /// GameControl. That order matters: SetLanguage uses GameControl.control and would throw a
    /// NullReferenceException if GameControl's Awake had not set it yet.
    /// </summary>
    void Awake()
    {
        // The first instance to wake takes the slot. A copy that arrives later, such as one placed
        // again in a reloaded scene, goes to the other branch.
        if (lang == null)
        {
            // Keeps this object, and so the texts, alive when another scene loads; only the
            // instance that won the slot is kept.
            DontDestroyOnLoad(gameObject);
            lang = this;
            // Loads the saved language: GameControl's Awake has already read the save, so
            // getLanguage gives the stored index. SetLanguage fills the fields from it and writes
            // the same index back to GameControl.
            SetLanguage(GameControl.control.getLanguage());
        }
        else if (lang != this)
        {
            // Removes the whole duplicate GameObject, not just this component, so anything else on
            // that object goes with it. Unity carries out the Destroy after the current update;
            // the kept instance and its texts stay as they are.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// GameControl keeps the index (and saves it); an index outside 0–4 keeps the current language.
    /// Each row holds English, German, French, Spanish and Italian, the order of GameControl.language.
    /// Texts that the scripts join with numbers or words carry the spaces they need.
    /// </summary>
    public void SetLanguage(int i)
    {
        // Hands the requested index over before any text changes, so GameControl alone decides
        // whether it is taken.
        GameControl.control.setLanguage(i);
        // Reads back what GameControl now holds, and the texts use this value, not i. Example: if
        // German (1) is current and GameControl refuses 7, then SetLanguage(7) gives l = 1 and the
        // German texts are put in again.
        int l = GameControl.control.getLanguage();
        // Picks the translation at position l from the five it is given, building a new array on
        // each call. l must lie between 0 and 4 for every row. Any other value throws
        // IndexOutOfRangeException at the first assignment, before any field has changed. Example:
        // l = 2 gives the third text, so collect becomes "Récupérer".
        string T(params string[] texts) => texts[l];

        // Both away texts are whole sentences with no space at either end; the first ends in a
        // colon.
        awaytext1 = T("While you were away, your bakery earned:", "Während du weg warst, hat deine Bäckerei verdient:", "Pendant ton absence, ta boulangerie a gagné :", "Mientras no estabas, tu pastelería ganó:", "Mentre eri via, la tua pasticceria ha guadagnato:");
        awaytext2 = T("Watch a video to multiply it!", "Schau ein Video und vervielfache es!", "Regarde une vidéo pour le multiplier !", "¡Mira un vídeo para multiplicarlo!", "Guarda un video per moltiplicarlo!");
        // Pastry names are in the plural; Italian leaves the loanwords Brownie, Cupcake and
        // Pancake unchanged.
        brownie = T("Brownies", "Brownies", "Brownies", "Brownies", "Brownie");
        clicked_cash = T("Donut dollars: you earn them by selling your pastries.", "Donut-Dollar: Du verdienst sie, wenn du dein Gebäck verkaufst.", "Donut dollars : tu les gagnes en vendant tes pâtisseries.", "Dólares donut: los ganas vendiendo tus dulces.", "Dollari donut: li guadagni vendendo i tuoi dolci.");
        // The ten seconds is written as a literal into all five translations; nothing in this
        // class ties it to an actual payout interval.
        clicked_idlecash = T("Idle cash: what this bakery earns every 10 seconds, even while you are away.", "Idle-Cash: So viel verdient diese Bäckerei alle 10 Sekunden, auch wenn du weg bist.", "Gains passifs : ce que cette boulangerie gagne toutes les 10 secondes, même en ton absence.", "Ganancia pasiva: lo que gana esta pastelería cada 10 segundos, incluso cuando no estás.", "Guadagno passivo: quanto guadagna questa pasticceria ogni 10 secondi, anche quando sei via.");
        clicked_supercash = T("Super cash: the rare currency. Use it to skip waiting times and unlock pastries.", "Super-Cash: die seltene Währung. Damit überspringst du Wartezeiten und schaltest Gebäck frei.", "Super cash : la monnaie rare. Elle sert à passer les attentes et à débloquer des pâtisseries.", "Super cash: la moneda rara. Úsala para saltar esperas y desbloquear dulces.", "Super cash: la valuta rara. Usala per saltare le attese e sbloccare nuovi dolci.");
        collect = T("Collect", "Einsammeln", "Récupérer", "Recoger", "Raccogli");
        cookie = T("Cookies", "Kekse", "Cookies", "Galletas", "Biscotti");
        cupcake = T("Cupcakes", "Cupcakes", "Cupcakes", "Cupcakes", "Cupcake");
        donut = T("Donuts", "Donuts", "Donuts", "Dónuts", "Ciambelle");
        // Lower case except in German, where nouns are capitalized, so the text can stand inside a
        // sentence.
        donutdollars = T("donut dollars", "Donut-Dollar", "donut dollars", "dólares donut", "dollari donut");
        durchsatz = T("Throughput", "Durchsatz", "Débit", "Producción", "Produzione");
        dynHelp_arrow = T("This building slows down your production. Upgrade it!", "Dieses Gebäude bremst deine Produktion. Erhöhe sein Level!", "Ce bâtiment ralentit ta production. Améliore-le !", "Este edificio frena tu producción. ¡Mejóralo!", "Questo edificio rallenta la tua produzione. Miglioralo!");
        intro_automate_done = T("Great! Your bakery now runs on its own, even while you are away.", "Super! Deine Bäckerei läuft jetzt von allein, auch wenn du nicht da bist.", "Super ! Ta boulangerie tourne maintenant toute seule, même en ton absence.", "¡Genial! Tu pastelería ya funciona sola, incluso cuando no estás.", "Ottimo! Ora la tua pasticceria lavora da sola, anche quando sei via.");
        intro_automate_rest = T("Tap the arrows and raise every building to level 1 so it works on its own.", "Tippe auf die Pfeile und bring jedes Gebäude auf Level 1, dann arbeitet es von allein.", "Touche les flèches et monte chaque bâtiment au niveau 1 pour qu'il travaille tout seul.", "Toca las flechas y sube cada edificio al nivel 1 para que trabaje solo.", "Tocca le frecce e porta ogni edificio al livello 1, così lavora da solo.");
        // Starts in lower case with no leading space, so it reads as the continuation of a
        // sentence; whatever comes before it must supply the space.
        intro_automate_rest_100 = T("to automate your bakery.", "und automatisiere dann deine Bäckerei.", "pour automatiser ta boulangerie.", "para automatizar tu pastelería.", "per automatizzare la tua pasticceria.");
        intro_click = T("Tap the buildings to make them work faster!", "Tippe auf die Gebäude, damit sie schneller arbeiten!", "Touche les bâtiments pour qu'ils travaillent plus vite !", "¡Toca los edificios para que trabajen más rápido!", "Tocca gli edifici per farli lavorare più in fretta!");
        intro_dollar_earned1 = T("Well done! You sold your pastries and earned donut dollars.", "Sehr gut! Du hast dein Gebäck verkauft und Donut-Dollar verdient.", "Bravo ! Tu as vendu tes pâtisseries et gagné des donut dollars.", "¡Muy bien! Has vendido tus dulces y ganado dólares donut.", "Bravo! Hai venduto i tuoi dolci e guadagnato dollari donut.");
        intro_dollar_earned2 = T("Let's do that once more! Tap the delivery ramp again.", "Das machen wir gleich noch einmal! Tippe wieder auf die Anlieferung.", "Recommençons ! Touche à nouveau la rampe de livraison.", "¡Otra vez! Toca de nuevo la rampa de entrega.", "Ancora una volta! Tocca di nuovo la rampa di consegna.");
        // The trailing space lets an amount follow directly: "Earn another " + 50 gives "Earn
        // another 50". intro_ingredient_earn, with its leading space, can then close the sentence
        // as "Earn another 50 to buy a new ingredient."
        intro_dollar_earnmore = T("Earn another ", "Verdiene noch ", "Gagne encore ", "Gana otros ", "Guadagna altri ");
        intro_dough = T("The truck brings dough. It is stored in the silo.", "Der Lastwagen bringt Teig. Er wird im Silo gelagert.", "Le camion apporte de la pâte. Elle est stockée dans le silo.", "El camión trae masa. Se guarda en el silo.", "Il camion porta l'impasto. Viene conservato nel silo.");
        intro_factory = T("The factory turns dough and ingredients into pastries.", "Die Fabrik macht aus Teig und Zutaten leckeres Gebäck.", "L'usine transforme la pâte et les ingrédients en pâtisseries.", "La fábrica convierte la masa y los ingredientes en dulces.", "La fabbrica trasforma impasto e ingredienti in dolci.");
        intro_factory_automate = T("Tap the arrow to open the ingredient shelf.", "Tippe auf den Pfeil, um das Zutatenregal zu öffnen.", "Touche la flèche pour ouvrir l'étagère des ingrédients.", "Toca la flecha para abrir el estante de ingredientes.", "Tocca la freccia per aprire lo scaffale degli ingredienti.");
        intro_factory_automate_level = T("Raise the level of your first ingredient so it is delivered by itself.", "Erhöhe das Level deiner ersten Zutat, dann wird sie von allein geliefert.", "Augmente le niveau de ton premier ingrédient pour qu'il soit livré tout seul.", "Sube el nivel de tu primer ingrediente para que llegue solo.", "Aumenta il livello del tuo primo ingrediente, così arriva da solo.");
        intro_factory_ingredients = T("The factory also needs ingredients. They come from the ingredient silo.", "Die Fabrik braucht auch Zutaten. Die kommen aus dem Zutatensilo.", "L'usine a aussi besoin d'ingrédients. Ils viennent du silo à ingrédients.", "La fábrica también necesita ingredientes. Vienen del silo de ingredientes.", "La fabbrica ha bisogno anche di ingredienti. Arrivano dal silo degli ingredienti.");
        intro_finish = T("Well done! Keep upgrading and become the donut tycoon!", "Super gemacht! Bau weiter aus und werde der Donut-Tycoon!", "Bravo ! Continue d'améliorer et deviens le roi du donut !", "¡Bien hecho! Sigue mejorando hasta ser el rey del dónut.", "Ben fatto! Continua a migliorare e diventa il re delle ciambelle!");
        intro_ingredient_earn = T(" to buy a new ingredient.", " für eine neue Zutat.", " pour acheter un nouvel ingrédient.", " para comprar un ingrediente nuevo.", " per comprare un nuovo ingrediente.");
        intro_ingredient_new = T("You can afford a new ingredient! Open the ingredient shelf and buy it.", "Du kannst dir eine neue Zutat leisten! Öffne das Zutatenregal und kaufe sie.", "Tu peux t'offrir un nouvel ingrédient ! Ouvre l'étagère et achète-le.", "¡Ya puedes comprar un ingrediente nuevo! Abre el estante y cómpralo.", "Puoi permetterti un nuovo ingrediente! Apri lo scaffale e compralo.");
        intro_shipping = T("The loading ramp sells your pastries and earns you donut dollars.", "Die Laderampe verkauft dein Gebäck und bringt dir Donut-Dollar.", "La rampe de chargement vend tes pâtisseries et te rapporte des donut dollars.", "La rampa de carga vende tus dulces y te da dólares donut.", "La rampa di carico vende i tuoi dolci e ti fa guadagnare dollari donut.");
        intro_silo_dough = T("Forklifts carry the dough from the silo to the factory.", "Stapler bringen den Teig vom Silo zur Fabrik.", "Les chariots élévateurs portent la pâte du silo à l'usine.", "Las carretillas llevan la masa del silo a la fábrica.", "I carrelli elevatori portano l'impasto dal silo alla fabbrica.");
        intro_start = T("Hello! Let's bake together. I'll show you how your bakery works.", "Hallo du! Lass uns zusammen backen. Ich zeige dir, wie deine Bäckerei funktioniert.", "Salut ! Allons pâtisser ensemble. Je te montre comment fonctionne ta boulangerie.", "¡Hola! Vamos a hornear juntos. Te enseño cómo funciona tu pastelería.", "Ciao! Prepariamo dolci insieme. Ti mostro come funziona la tua pasticceria.");
        // The trailing space separates the word from what is appended, e.g. "Tutoriel " + 3 gives
        // "Tutoriel 3".
        intro_text = T("Tutorial ", "Tutorial ", "Tutoriel ", "Tutorial ", "Tutorial ");
        // ShelfMenu writes a throughput value, a space and then this unit, so with German current
        // a shelf shows the value followed by "Stück/s".
        items = T("items/s", "Stück/s", "pièces/s", "uds./s", "pezzi/s");
        // This text carries no trailing space because ShelfMenu adds it, writing level + " " + the
        // shelf level; for example, French gives "Niveau 3".
        level = T("Level", "Level", "Niveau", "Nivel", "Livello");
        loading = T("Loading...", "Lädt...", "Chargement...", "Cargando...", "Caricamento...");
        // ShelfMenu passes this to GameControl.MessageCustom when checkCostLevel returns -1 for a
        // shelf.
        messagebox_level_max = T("This building has reached the highest level.", "Dieses Gebäude hat das höchste Level erreicht.", "Ce bâtiment a atteint le niveau maximum.", "Este edificio ya tiene el nivel máximo.", "Questo edificio ha raggiunto il livello massimo.");
        messagebox_no_dough = T("The factory has no dough. Bring some from the silo first.", "Die Fabrik hat keinen Teig. Bring zuerst welchen aus dem Silo.", "L'usine n'a pas de pâte. Apporte-en d'abord depuis le silo.", "La fábrica no tiene masa. Tráela primero del silo.", "La fabbrica non ha impasto. Portane prima un po' dal silo.");
        messagebox_no_dough_silo = T("The silo has no dough yet. Wait for the next delivery.", "Im Silo ist noch kein Teig. Warte auf die nächste Lieferung.", "Le silo n'a pas encore de pâte. Attends la prochaine livraison.", "El silo aún no tiene masa. Espera la próxima entrega.", "Nel silo non c'è ancora impasto. Aspetta la prossima consegna.");
        messagebox_no_ingredients = T("The factory has no ingredients. Bring some from the ingredient silo first.", "Die Fabrik hat keine Zutaten. Bring zuerst welche aus dem Zutatensilo.", "L'usine n'a pas d'ingrédients. Apporte-en d'abord depuis le silo à ingrédients.", "La fábrica no tiene ingredientes. Tráelos primero del silo de ingredientes.", "La fabbrica non ha ingredienti. Portane prima un po' dal silo degli ingredienti.");
        noCash = T("Not enough donut dollars!", "Nicht genug Donut-Dollar!", "Pas assez de donut dollars !", "¡No tienes suficientes dólares donut!", "Dollari donut insufficienti!");
        noSuperCash = T("Not enough super cash!", "Nicht genug Super-Cash!", "Pas assez de super cash !", "¡No tienes suficiente super cash!", "Super cash insufficiente!");
        // Reminder texts come in groups of three (title, message and ticker), one group each for
        // 24h, ingredient, ingredientsilo and pastry.
        notification_24h_title = T("Your bakery misses you", "Deine Bäckerei vermisst dich", "Ta boulangerie t'attend", "Tu pastelería te echa de menos", "La tua pasticceria ti aspetta");
        notification_24h_message = T("Your bakery kept baking. Come back and collect your donut dollars!", "Deine Bäckerei hat fleißig weitergebacken. Komm zurück und sammle deine Donut-Dollar ein!", "Ta boulangerie a continué à cuire. Reviens récupérer tes donut dollars !", "Tu pastelería siguió horneando. ¡Vuelve a recoger tus dólares donut!", "La tua pasticceria ha continuato a sfornare. Torna a raccogliere i tuoi dollari donut!");
        notification_24h_ticker = T("Your donut dollars are waiting.", "Deine Donut-Dollar warten auf dich.", "Tes donut dollars t'attendent.", "Tus dólares donut te esperan.", "I tuoi dollari donut ti aspettano.");
        notification_ingredient_title = T("New ingredient", "Neue Zutat", "Nouvel ingrédient", "Ingrediente nuevo", "Nuovo ingrediente");
        notification_ingredient_message = T("You can now buy a new ingredient!", "Du kannst jetzt eine neue Zutat kaufen!", "Tu peux acheter un nouvel ingrédient !", "¡Ya puedes comprar un ingrediente nuevo!", "Ora puoi comprare un nuovo ingrediente!");
        notification_ingredient_ticker = T("A new ingredient is waiting for you.", "Eine neue Zutat wartet auf dich.", "Un nouvel ingrédient t'attend.", "Un ingrediente nuevo te espera.", "Un nuovo ingrediente ti aspetta.");
        notification_ingredientsilo_title = T("New ingredient silo", "Neues Zutatensilo", "Nouveau silo à ingrédients", "Nuevo silo de ingredientes", "Nuovo silo degli ingredienti");
        notification_ingredientsilo_message = T("You can now build another ingredient silo!", "Du kannst jetzt ein weiteres Zutatensilo bauen!", "Tu peux construire un autre silo à ingrédients !", "¡Ya puedes construir otro silo de ingredientes!", "Ora puoi costruire un altro silo degli ingredienti!");
        notification_ingredientsilo_ticker = T("A new silo is ready to build.", "Ein neues Silo kann gebaut werden.", "Un nouveau silo peut être construit.", "Puedes construir un silo nuevo.", "Puoi costruire un nuovo silo.");
        notification_pastry_title = T("New pastry", "Neues Gebäck", "Nouvelle pâtisserie", "Dulce nuevo", "Nuovo dolce");
        notification_pastry_message = T("You can now unlock a new pastry in the shop street!", "Du kannst jetzt ein neues Gebäck in der Einkaufsstraße freischalten!", "Tu peux débloquer une nouvelle pâtisserie dans la rue commerçante !", "¡Ya puedes desbloquear un dulce nuevo en la calle de tiendas!", "Ora puoi sbloccare un nuovo dolce nella via dei negozi!");
        notification_pastry_ticker = T("A new pastry is waiting for you.", "Neues Gebäck wartet auf dich.", "Une nouvelle pâtisserie t'attend.", "Un dulce nuevo te espera.", "Un nuovo dolce ti aspetta.");
        // Program prints this after the raw index, so index 3 gives "language: 3 (Idioma)".
        options_language = T("Language", "Sprache", "Langue", "Idioma", "Lingua");
        options_music = T("Music", "Musik", "Musique", "Música", "Musica");
        options_sound = T("Sound", "Sound", "Sons", "Sonido", "Suoni");
        pancake = T("Pancakes", "Pfannkuchen", "Pancakes", "Tortitas", "Pancake");
        // Starts in lower case with no leading space, so it reads only after other text, and the
        // space before it has to come from that text or from the caller.
        shopstreet_unlocked = T("unlocked!", "freigeschaltet!", "débloqués !", "ya disponibles.", "ora disponibili!");
        teig = T("dough", "Teig", "pâte", "masa", "impasto");
        tutorial_build_mode_automate = T("In build mode, tap the signs to automate your buildings.", "Tippe im Baumodus auf die Schilder, um deine Gebäude zu automatisieren.", "En mode construction, touche les panneaux pour automatiser tes bâtiments.", "En el modo construcción, toca los carteles para automatizar tus edificios.", "In modalità costruzione, tocca i cartelli per automatizzare i tuoi edifici.");
        tutorial_build_mode_close = T("Well done! Close build mode to go on.", "Sehr gut! Schließe den Baumodus, um weiterzumachen.", "Bravo ! Ferme le mode construction pour continuer.", "¡Muy bien! Cierra el modo construcción para seguir.", "Bravo! Chiudi la modalità costruzione per continuare.");
        tutorial_build_mode_open = T("Tap the build button to open build mode.", "Tippe auf den Bau-Knopf, um den Baumodus zu öffnen.", "Touche le bouton de construction pour ouvrir le mode construction.", "Toca el botón de construir para abrir el modo construcción.", "Tocca il pulsante di costruzione per aprire la modalità costruzione.");
        // The prices 30, 20, 20 and 30 in this text and the next three are literals in every
        // translation, so they do not follow any price computed at run time.
        tutorial_buy_factory = T("Tap the construction site to build the factory for 30 donut dollars.", "Tippe auf die Baustelle, um die Fabrik für 30 Donut-Dollar zu bauen.", "Touche le chantier : l'usine coûte 30 donut dollars.", "Toca la obra para construir la fábrica por 30 dólares donut.", "Tocca il cantiere per costruire la fabbrica a 30 dollari donut.");
        tutorial_buy_lock = T("Tap the padlock to unlock build mode for 20 donut dollars.", "Tippe auf das Schloss, um den Baumodus für 20 Donut-Dollar freizuschalten.", "Touche le cadenas : le mode construction coûte 20 donut dollars.", "Toca el candado para desbloquear el modo construcción por 20 dólares donut.", "Tocca il lucchetto per sbloccare la modalità costruzione a 20 dollari donut.");
        tutorial_buy_silo1 = T("Tap the construction site to build the dough silo for 20 donut dollars.", "Tippe auf die Baustelle, um das Teigsilo für 20 Donut-Dollar zu bauen.", "Touche le chantier : le silo à pâte coûte 20 donut dollars.", "Toca la obra para construir el silo de masa por 20 dólares donut.", "Tocca il cantiere per costruire il silo dell'impasto a 20 dollari donut.");
        tutorial_buy_silo2 = T("Tap the construction site to build the ingredient silo for 30 donut dollars.", "Tippe auf die Baustelle, um das Zutatensilo für 30 Donut-Dollar zu bauen.", "Touche le chantier : le silo à ingrédients coûte 30 donut dollars.", "Toca la obra para construir el silo de ingredientes por 30 dólares donut.", "Tocca il cantiere per costruire il silo degli ingredienti a 30 dollari donut.");
        // Lower case in every language but German, like teig and donutdollars, so it can sit in
        // the middle of a sentence.
        tutorial_ingredients = T("ingredients", "Zutaten", "ingrédients", "ingredientes", "ingredienti");
        tutorial_produce = T("Produce", "Produziere", "Produis", "Produce", "Produci");
        tutorial_sell = T("Sell", "Verkaufe", "Vends", "Vende", "Vendi");
    }
}
