-- wiser.sql: the database of this program as text; the build turns it into wiser.db.
--
-- MADE-UP SAMPLE DATA. Everything inserted below is a small invented sample for running and
-- testing the program. It is NOT real reference data: names are real substances, but values,
-- distances, texts, documents and images are illustrative only and must not be used for response.

-- Schema: the tables the DAOs in src/DAO query, with the columns they name.
-- Columns read as Int32 are INT (INTEGER would read back as Int64); (long) reads are INTEGER;
-- (byte) reads are TINYINT; (bool) reads are BOOLEAN; dates are DATETIME; doubles are DOUBLE.
-- Where a DAO reads SELECT * by ordinal, the column order here is the order it reads.

CREATE TABLE aegl (
  aegl_id INT,
  substance_id INT,
  units_id INT,
  stage_id INT,
  date DATETIME,
  level1_10min TEXT, level1_30min TEXT, level1_60min TEXT, level1_4hr TEXT, level1_8hr TEXT,
  level2_10min TEXT, level2_30min TEXT, level2_60min TEXT, level2_4hr TEXT, level2_8hr TEXT,
  level3_10min TEXT, level3_30min TEXT, level3_60min TEXT, level3_4hr TEXT, level3_8hr TEXT,
  notes TEXT
);
CREATE TABLE aegl_stage (aegl_stage_id INT, name TEXT, content_tag TEXT);
CREATE TABLE units (units_id INT, description TEXT, html_desc TEXT);

CREATE TABLE aspire_primary_action (aspire_primary_action_id INT, title TEXT, key_message TEXT, display_order INT);
CREATE TABLE aspire_critical_aspect (aspire_critical_aspect_id INT, aspire_primary_action_id INT, title TEXT, icon_resource_name TEXT);
CREATE TABLE aspire_line_type (aspire_line_type_id INT, line_type TEXT);
CREATE TABLE aspire_line_item (aspire_line_item_id INT, aspire_primary_action_id INT, aspire_line_type_id INT, display_order INT, item_text TEXT);
CREATE TABLE aspire_note (aspire_line_item_id INT, note TEXT);
CREATE TABLE aspire_htv (aspire_htv_id INT, substance_id INT, htv_value DOUBLE);
-- read as: 0 id (the material), 2 bottom, 3 top, 4 log EC50, 5 hill slope
CREATE TABLE aspire_logistic_regression (aspire_logistic_regression_id INT, material TEXT, bottom DOUBLE, top DOUBLE, log_ec50 DOUBLE, hillslope DOUBLE);
CREATE TABLE aspire_slider_marker (substance_name TEXT, htv_value DOUBLE);

CREATE TABLE biblio_resource (
  biblio_resource_id INT, biblio_resource_type_id INT, title TEXT, short_title TEXT,
  publisher_name TEXT, publisher_location TEXT, publish_year TEXT, edition TEXT,
  disclaimer TEXT, base_url TEXT, pre_formatted_text TEXT
);
CREATE TABLE biblio (biblio_id INT, biblio_resource_id INT, url_path TEXT, url_data_last_accessed DATETIME, pages TEXT);
CREATE TABLE biblio_author (biblio_resource_id INT, author_first TEXT, author_middle TEXT, author_last TEXT);

CREATE TABLE chemmist_question (
  chemmist_question_id INT, title TEXT, question TEXT, description TEXT, help_tip TEXT,
  chemmist_criteria_type_id INT, chemmist_question_type_id INT, sign_symptom TEXT,
  answer1 TEXT, answer2 TEXT, answer3 TEXT, answer4 TEXT
);
CREATE TABLE chemmist_question_type (chemmist_question_type_id INT, question_type TEXT);
CREATE TABLE chemmist_flow (chemmist_flow_id INT, question_id INT);
CREATE TABLE chemmist_answer (chemmist_answer_id INT, chemmist_question_id INT, answer_text TEXT, display_order INT);
CREATE TABLE chemmist_decision_path (chemmist_decision_path_id INT, question_id INT, next_question_id INT);
CREATE TABLE chemmist_constraint_answer (chemmist_decision_path_id INT, chemmist_answer_id INT);
CREATE TABLE chemmist_syndrome (chemmist_syndrome_id INT, title TEXT, help_tip TEXT, reference_doc TEXT, display_order INT);
CREATE TABLE chemmist_rule (
  chemmist_rule_id INT, description TEXT, chemmist_syndrome_id INT, knockdown INT, pesticide INT,
  solvent INT, irritant_gas INT, opioid INT, anticholinergic INT, convulsant INT, sectorX INT
);
CREATE TABLE chemmist_rule_answer (chemmist_rule_id INT, chemmist_answer_id INT);
CREATE TABLE chemmist_rules (
  chemmist_rules_id INT,
  question1 INT, answer1 TEXT, question2 INT, answer2 TEXT, question3 INT, answer3 TEXT,
  question4 INT, answer4 TEXT, question5 INT, answer5 TEXT,
  syndrome TEXT, irritantgas INT, solvent INT, pesticide INT, knockdown INT, others INT
);
CREATE TABLE chemmist_sectorX_breakpoint (high INT, multiplier DOUBLE);

CREATE TABLE database_version (version TEXT, last_modified DATETIME);
CREATE TABLE disclaimer (disclaimer_id INT, name TEXT, short_name TEXT, disclaimer_text TEXT);
CREATE TABLE dose_estimation (dose_estimation_id INT, onset_time INT, percent_vomiting DOUBLE);

CREATE TABLE element_category (element_category_id INT, name TEXT, abbreviation TEXT, provider_class TEXT);
CREATE TABLE element (element_id INT, substance_id INT, element_category_id INT, position INT, wiser_data BLOB);
CREATE TABLE element_biblio (element_id INT, biblio_id INT);
CREATE TABLE keyinfo (keyinfo_id INT, substance_id INT, wiser_data BLOB, biblio_id INT);
CREATE TABLE menu_item (menu_item_id INT, name TEXT, short_name TEXT, parent_menu_item_id INT, element_category_id INT, display_order INT, feature_id INT);
CREATE TABLE profile (profile_id INT, name TEXT, icon_resource_name TEXT, description TEXT, display_order INT);
CREATE TABLE profile_menu_item_key (profile_id INT, menu_item_id INT);
CREATE TABLE substance_cat_menu_item_key (substance_category_id INT, menu_item_id INT);

CREATE TABLE erg_material (
  erg_material_id INT, locale_id INT, name TEXT, formula TEXT, un_number TEXT, guide_number INT,
  is_water_reactive TINYINT, is_tih TINYINT, is_chem_weapon TINYINT, may_polymerize TINYINT,
  numeric_sort_order INT, alpha_sort_order INT
);
CREATE TABLE erg_sorted_material (
  erg_sorted_material_id INT, erg_material_id INT, identifier TEXT, search_identifier TEXT,
  material_identifier_type_id INT, material_name TEXT, un_number INT, guide_num INT,
  may_polymerize INT, has_green_page_data INT
);
CREATE TABLE substance_erg_material_key (substance_id INT, erg_material_id INT);
CREATE TABLE erg_sentence (erg_sentence_id INT, code INT, value TEXT);
CREATE TABLE erg_guide_page (erg_guide_page_id INT, page INT, erg_sentence_id INT);
CREATE TABLE erg_guide_distances (
  erg_guide_distances_id INT, guide_number INT,
  iso INT, iso_metric_label TEXT, iso_std_label TEXT, iso_sentence_id INT,
  iso_solid INT, iso_solid_metric_label TEXT, iso_solid_std_label TEXT,
  evac INT, evac_metric_label TEXT, evac_std_label TEXT, evac_sentence_id INT, evac_is_downwind TINYINT,
  fire INT, fire_metric_label TEXT, fire_std_label TEXT, fire_sentence_id INT
);
CREATE TABLE erg_tiipad_distances (
  erg_tiipad_distances_id INT, erg_material_id INT, note TEXT,
  small_iso TEXT, small_iso_m TEXT, small_protd_day TEXT, small_protd_day_m TEXT, small_protd_night TEXT, small_protd_night_m TEXT,
  large_iso TEXT, large_iso_m TEXT, large_protd_day TEXT, large_protd_day_m TEXT, large_protd_night TEXT, large_protd_night_m TEXT,
  is_water_reactive INT
);
CREATE TABLE erg_toxic_gases_key (erg_tiipad_distances_id INT, erg_material_id INT);
CREATE TABLE erg_table3_container_type (erg_table3_container_type_id INT, container_type TEXT);
CREATE TABLE erg_table3_material_key (erg_table3_material_key_id INT, erg_material_id INT, description TEXT);
CREATE TABLE erg_table3 (
  erg_table3_id INTEGER, erg_table3_container_type_id INT, erg_table3_material_key_id INT,
  isolate_dist TEXT, isolate_dist_m TEXT,
  prot_day_low TEXT, prot_day_low_m TEXT, prot_day_mod TEXT, prot_day_mod_m TEXT, prot_day_high TEXT, prot_day_high_m TEXT,
  prot_night_low TEXT, prot_night_low_m TEXT, prot_night_mod TEXT, prot_night_mod_m TEXT, prot_night_high TEXT, prot_night_high_m TEXT
);
CREATE TABLE erg_image_type (erg_image_type_id INT, name TEXT, title TEXT);
CREATE TABLE erg_image (
  erg_image_id INT, erg_image_type_id INT, title TEXT, short_title TEXT, display_order INT,
  guide_number INT, image_width INT, image_height INT, search_value_id INT, text TEXT, image BLOB
);
CREATE TABLE erg_bleve (
  erg_bleve_id INT, capacity TEXT, capacity_m TEXT, diameter TEXT, diameter_m TEXT, length TEXT, length_m TEXT,
  propane_mass TEXT, propane_mass_m TEXT, min_time_to_failure_severe TEXT, approx_time_to_empty TEXT,
  fireball_radius TEXT, fireball_radius_m TEXT, emergency_resp_dist TEXT, emergency_resp_dist_m TEXT,
  min_evac_dist TEXT, min_evac_dist_m TEXT, pref_evac_dist TEXT, pref_evac_dist_m TEXT,
  cooling_water_flow_rate TEXT, cooling_water_flow_rate_m TEXT
);
CREATE TABLE erg_ied_standoff_hiexp (
  erg_ied_standoff_hiexp_id INT, description TEXT, ied_type INT, icon_resource_name TEXT,
  explosives_capacity TEXT, explosives_capacity_m TEXT, mandatory_evac_dist TEXT, mandatory_evac_dist_m TEXT,
  shelter_in_place_zone TEXT, shelter_in_place_zone_m TEXT, preferred_evac_dist TEXT, preferred_evac_dist_m TEXT
);
CREATE TABLE erg_ied_standoff_lpg (
  erg_ied_standoff_lpg_id INT, description TEXT, ied_type INT, lpg_mass TEXT, lpg_mass_m TEXT,
  fireball_diameter TEXT, fireball_diameter_m TEXT, safe_distance TEXT, safe_distance_m TEXT
);

CREATE TABLE flow_chart (tag TEXT, title TEXT, description TEXT, start_decision_id INT, preview_image BLOB);
CREATE TABLE flow_decision (flow_decision_id INT, description TEXT, history_desc TEXT);
CREATE TABLE flow_answer (source_decision_id INT, dest_decision_id INT, description TEXT, display_order INT);

CREATE TABLE mode (mode_id INT, name TEXT, filter_name TEXT, short_filter_name TEXT, is_generic BOOLEAN, filter_display_order INT);
CREATE TABLE mode_category (mode_id INT, substance_category_id INT);

CREATE TABLE nfpa (
  nfpa_id INT, substance_id INT, nfpa_health_hazard_value INT, nfpa_flammability_hazard_value INT,
  nfpa_instability_hazard_value INT, nfpa_special_hazard_id INT, qualifying_description TEXT
);
CREATE TABLE nfpa_health_hazard (value INT, label TEXT, description TEXT);
CREATE TABLE nfpa_flammability_hazard (value INT, label TEXT, description TEXT);
CREATE TABLE nfpa_instability_hazard (value INT, label TEXT, description TEXT);
CREATE TABLE nfpa_special_hazard (nfpa_special_hazard_id INT, label TEXT, description TEXT);

CREATE TABLE radiation_unit_type (radiation_unit_type_id INT, name TEXT);
CREATE TABLE radiation_unit (radiation_unit_id INT, radiation_unit_type_id INT, name TEXT, abbreviation TEXT);
CREATE TABLE radiation_unit_conversion (
  radiation_unit_conversion_id INT, source_radiation_unit_id INT, destination_radiation_unit_id INT,
  conversion_factor DOUBLE, use_quality_factor BOOLEAN
);
CREATE TABLE radiation_unit_multiple (radiation_unit_multiple_id INT, prefix TEXT, abbreviation TEXT, value DOUBLE);
CREATE TABLE radiation_unit_multiple_key (radiation_unit_id INT, radiation_unit_multiple_id INT);
CREATE TABLE radiation_quality_factor (radiation_quality_factor_id INT, name TEXT, value INT);

CREATE TABLE react_group (
  react_group_id INT, name TEXT, flammability TEXT, reactivity TEXT, toxicity TEXT,
  other_characteristics TEXT, special_hazard INT
);
CREATE TABLE substance_react_group (substance_id INT, react_group_id INT);
CREATE TABLE reactivity (reactivity_id INT, react_group_id1 INT, react_group_id2 INT, gas_reference TEXT, hazards_doc TEXT);
CREATE TABLE react_hazard_type (react_hazard_type_id INT, name TEXT, crw_letter_id TEXT, icon_resource_name TEXT);
CREATE TABLE react_hazard (react_hazard_id INT, react_hazard_type_id INT, name TEXT);
CREATE TABLE reactivity_react_hazard (reactivity_id INT, react_hazard_id INT);
CREATE TABLE react_gas_product (react_gas_product_id INT, name TEXT, formula TEXT, substance_id INT);
CREATE TABLE reactivity_react_gas_product (reactivity_id INT, react_gas_product_id INT);

CREATE TABLE reference_topic_type (reference_topic_type_id INT, name TEXT, title TEXT);
CREATE TABLE reference_document (reference_document_id INT, reference_topic_type_id INT, title TEXT, file_name TEXT, content BLOB);
CREATE TABLE reference_document_image (reference_document_image_id INT, reference_document_id INT, file_name TEXT, image BLOB);
CREATE TABLE reference_topic (
  reference_topic_id INT, reference_topic_type_id INT, parent_reference_topic_id INT, reference_document_id INT,
  title TEXT, tag TEXT, display_with_children INT, display_order INT
);

CREATE TABLE search_subject (search_subject_id INT, search_subject_type_id INT, value TEXT, short_value TEXT, display_order INT);
CREATE TABLE search_value (search_value_id INT, search_subject_id INT, parent_search_value_id INT, value TEXT, display_order INT);
CREATE TABLE search_index (substance_id INT, search_subject_id INT, search_value_id INT);
CREATE TABLE no_subject (search_subject_id INT, substance_id INT);

CREATE TABLE substance (substance_id INT, name TEXT, cas_number TEXT, is_general_record INT, is_aspire_specific INT);
-- read by ordinal in SubstanceDAO.Find: 2 identifier, 3 identifier_type_id, 4 substance_name, 5 substance_id, 7 substance_type_id
CREATE TABLE sorted_substance (
  sorted_substance_id INT, search_identifier TEXT, identifier TEXT, identifier_type_id INT,
  substance_name TEXT, substance_id INT, is_aspire_specific INT, substance_type_id INT, aspire_data_id INT,
  display_id INT
);
-- read by ordinal in SubstanceCategoryDAO: 2 parent_id, 5 icon_resource_name
CREATE TABLE substance_category (
  substance_category_id INT, name TEXT, parent_id INT, search_value_id INT, display_order INT, icon_resource_name TEXT
);
CREATE TABLE substance_category_key (substance_id INT, substance_category_id INT);
CREATE TABLE substance_image (
  substance_image_id INT, substance_id INT, title TEXT, description TEXT, image_thumb BLOB,
  image_thumb_file_name TEXT, image_thumb_width INT, image_thumb_height INT, image_file_name TEXT,
  biblio_id INT, oid TEXT, display_order INT, image BLOB
);

CREATE TABLE tool_launch (tool_launch_id INT, win_class TEXT, ppc_class TEXT, web_action TEXT, reuse_hash_code INT);
CREATE TABLE tool (tool_id INT, tool_launch_id INT, arg TEXT);
CREATE TABLE tool_item (
  tool_item_id INT, name TEXT, ppc_name TEXT, icon_resource_name TEXT, tool_id INT, parent_id INT,
  is_listable INT, display_order INT
);
CREATE TABLE profile_tool_item (profile_id INT, tool_item_id INT);

CREATE TABLE wmd_guide_page (wmd_guide_page_id INT, name TEXT, page_number INT, content TEXT);
CREATE TABLE wmd_guide_page_substance (wmd_guide_page_id INT, substance_id INT);

-- ---------------------------------------------------------------------------------------------
-- MADE-UP SAMPLE DATA (not real reference data)
-- ---------------------------------------------------------------------------------------------


-- version, disclaimer, profiles, modes
INSERT INTO database_version VALUES
  ('4.6 sample', '2016-06-01 00:00:00');
INSERT INTO disclaimer VALUES
  (1, 'WISER Disclaimer', 'WISER', 'This program holds made-up sample data for testing. It is not a source of response information.'),
  (2, 'CHEMM-IST Disclaimer', 'CHEMM-IST', 'The CHEMM-IST tool is a prototype. Its sample rules do not diagnose; use clinical judgement.'),
  (3, 'Micromedex Disclaimer', 'Micromedex', 'Sample third-party content notice.');
INSERT INTO profile VALUES
  (1, 'First Responder', 'profile_first_responder', 'Fire, police and other first responders', 1),
  (2, 'Hazmat Specialist', 'profile_hazmat', 'Hazardous materials teams', 2),
  (3, 'EMS', 'profile_ems', 'Emergency medical services', 3),
  (4, 'Hospital Provider', 'profile_hospital', 'Emergency department staff', 4);
INSERT INTO mode VALUES
  (1, 'Default', 'All Substances', 'All', 1, 1),
  (2, 'Chemical', 'Chemicals', 'Chem', 0, 2),
  (3, 'Radiological', 'Radiological', 'Rad', 0, 3),
  (4, 'Biological', 'Biological', 'Bio', 0, 4),
  (5, 'Custom', 'Custom', NULL, 1, 5);
INSERT INTO mode_category VALUES
  (2, 2),
  (2, 5),
  (2, 6),
  (3, 4),
  (4, 34);

-- substances (ids above 530 are ASPIRE-only substances)
INSERT INTO substance VALUES
  (1, 'Chlorine', '7782-50-5', 0, 0),
  (2, 'Ammonia, anhydrous', '7664-41-7', 0, 0),
  (3, 'Sarin', '107-44-8', 0, 0),
  (4, 'Cesium-137', '10045-97-3', 0, 0),
  (5, 'Anthrax (Bacillus anthracis)', 'NO CAS RN', 0, 0),
  (531, 'VX', '50782-69-9', 0, 1);
-- identifier types: 1 name, 2 alias, 3 CAS RN, 4 UN/NA, 5 STCC; substance types: 2 chemical, 4 radiological, 34 biological
-- display_id: one entry of the substance lists per row
INSERT INTO sorted_substance VALUES
  (1, 'Chlorine', 'Chlorine', 1, 'Chlorine', 1, 0, 2, NULL, 1),
  (2, 'Bertholite', 'Bertholite', 2, 'Chlorine', 1, 0, 2, NULL, 2),
  (3, '7782505', '7782-50-5', 3, 'Chlorine', 1, 0, 2, NULL, 3),
  (4, '1017', '1017', 4, 'Chlorine', 1, 0, 2, NULL, 4),
  (5, '4904120', '4904120', 5, 'Chlorine', 1, 0, 2, NULL, 5),
  (6, 'Ammoniaanhydrous', 'Ammonia, anhydrous', 1, 'Ammonia, anhydrous', 2, 0, 2, NULL, 6),
  (7, 'Anhydrousammonia', 'Anhydrous ammonia', 2, 'Ammonia, anhydrous', 2, 0, 2, NULL, 7),
  (8, '7664417', '7664-41-7', 3, 'Ammonia, anhydrous', 2, 0, 2, NULL, 8),
  (9, '1005', '1005', 4, 'Ammonia, anhydrous', 2, 0, 2, NULL, 9),
  (10, '4904210', '4904210', 5, 'Ammonia, anhydrous', 2, 0, 2, NULL, 10),
  (11, 'Sarin', 'Sarin', 1, 'Sarin', 3, 0, 2, 1, 11),
  (12, 'GB', 'GB', 2, 'Sarin', 3, 0, 2, 1, 12),
  (13, '107448', '107-44-8', 3, 'Sarin', 3, 0, 2, 1, 13),
  (14, '2810', '2810', 4, 'Sarin', 3, 0, 2, 1, 14),
  (15, 'Cesium137', 'Cesium-137', 1, 'Cesium-137', 4, 0, 4, NULL, 15),
  (16, '10045973', '10045-97-3', 3, 'Cesium-137', 4, 0, 4, NULL, 16),
  (17, '2915', '2915', 4, 'Cesium-137', 4, 0, 4, NULL, 17),
  (18, 'AnthraxBacillusanthracis', 'Anthrax (Bacillus anthracis)', 1, 'Anthrax (Bacillus anthracis)', 5, 0, 34, NULL, 18),
  (19, 'Bacillusanthracis', 'Bacillus anthracis', 2, 'Anthrax (Bacillus anthracis)', 5, 0, 34, NULL, 19),
  (20, '2814', '2814', 4, 'Anthrax (Bacillus anthracis)', 5, 0, 34, NULL, 20),
  (21, 'VX', 'VX', 1, 'VX', 531, 1, 2, 2, 21),
  (22, '50782699', '50782-69-9', 3, 'VX', 531, 1, 2, 2, 22);
INSERT INTO substance_category VALUES
  (2, 'Chemical', NULL, 20, 1, 'cat_chemical'),
  (4, 'Radiological', NULL, 23, 2, 'cat_radiological'),
  (34, 'Biological', NULL, 24, 3, 'cat_biological'),
  (5, 'Toxic Industrial Chemicals', 2, 21, 4, NULL),
  (6, 'Chemical Warfare Agents', 2, 22, 5, NULL);
INSERT INTO substance_category_key VALUES
  (1, 2),
  (1, 5),
  (2, 2),
  (2, 5),
  (3, 2),
  (3, 6),
  (4, 4),
  (5, 34),
  (531, 2),
  (531, 6);

-- bibliography
INSERT INTO biblio_resource VALUES
  (1, 1, 'Sample Handbook of Hazardous Substances', 'Sample Handbook', 'Sample Press', 'Bethesda, MD', '2015', '3rd', NULL, NULL, NULL),
  (2, 2, 'Sample Chemical Safety Web Site', 'Sample Web Site', 'Sample Agency', NULL, '2016', NULL, NULL, 'https://example.org/', NULL),
  (3, 4, 'Sample Compendium of Toxic Substances', 'Sample Compendium', NULL, NULL, '2014', NULL, 'Sample compendium notice.', NULL, 'Sample Compendium of Toxic Substances. Sample Agency, 2014.');
INSERT INTO biblio VALUES
  (1, 1, NULL, NULL, ' 112-114 '),
  (2, 2, 'chemicals/chlorine.html', '2016-05-01 00:00:00', NULL),
  (3, 3, NULL, NULL, NULL);
INSERT INTO biblio_author VALUES
  (1, 'Jane', 'Q.', 'Sample'),
  (1, 'John', NULL, 'Example');

-- element categories (provider_class: a class in LORVIRA.Wiser.Logic.Providers)
INSERT INTO element_category VALUES
  (1, 'Key Info', 'KEYI', 'KeyInfoProvider'),
  (2, 'Substance Identification', 'IDEN', 'IdentificationProvider'),
  (3, 'Substance Categories', 'SCAT', 'SubstanceCategoryProvider'),
  (4, 'NFPA 704 Placard', 'NFPA', 'NfpaProvider'),
  (5, 'AEGL', 'AEGL', 'AeglProvider'),
  (6, 'Images', 'IMG', 'SubstanceImageProvider'),
  (7, 'ERG 2016', 'DOT', 'DotErgProvider'),
  (8, 'Protective Distance', 'PROTD', 'ProtectiveDistanceProvider'),
  (9, 'Protective Distance (Biological)', 'PROTB', 'BioProtDistanceProvider'),
  (10, 'Protective Distance Map', 'PROTM', 'ProtectiveDistanceProvider'),
  (11, 'Reactivity', 'CHEMR', 'DefaultElementProvider'),
  (12, 'WMD Response Guidebook', 'WMD', 'WmdProvider'),
  (13, 'Physical Properties Summary', 'PROP', 'PropertySummaryProvider'),
  (14, 'STCC', 'STCC', 'DefaultElementProvider'),
  (15, 'Shipping Name/Number', 'SHPN', 'DefaultElementProvider'),
  (16, 'Autoignition Temperature', 'AUTO', 'DefaultElementProvider'),
  (17, 'Boiling Point', 'BP', 'DefaultElementProvider'),
  (18, 'Density/Specific Gravity', 'DEN', 'DefaultElementProvider'),
  (19, 'Flash Point', 'FLPT', 'DefaultElementProvider'),
  (20, 'Melting Point', 'MP', 'DefaultElementProvider'),
  (21, 'Molecular Formula', 'MF', 'DefaultElementProvider'),
  (22, 'Molecular Weight', 'MW', 'DefaultElementProvider'),
  (23, 'pH', 'PH', 'DefaultElementProvider'),
  (24, 'Solubility', 'SOL', 'DefaultElementProvider'),
  (25, 'Vapor Density', 'VAPD', 'DefaultElementProvider'),
  (26, 'Vapor Pressure', 'VAP', 'DefaultElementProvider'),
  (27, 'Viscosity', 'VISC', 'DefaultElementProvider'),
  (28, 'Health Effects', 'HLTH', 'DefaultElementProvider'),
  (29, 'Fire Fighting', 'FIRE', 'DefaultElementProvider'),
  (30, 'First Aid', 'FAID', 'DefaultElementProvider');

-- data elements per substance; wiser_data and keyinfo.wiser_data hold zlib-deflated UTF-8 HTML (what ZipUtility reads)
INSERT INTO element VALUES
  (1, 1, 2, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C94855F07471F55328CB4C2DD7B3D12FB00300D5BF0B79'),
  (2, 1, 3, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C948550876760C5128CB4C2DD7B3D12FB00300D6500B84'),
  (3, 1, 4, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C94855F0730B705428CB4C2DD7B3D12FB00300D6140B7E'),
  (4, 1, 5, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C94855707475F75128CB4C2DD7B3D12FB00300D55E0B72'),
  (5, 1, 7, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C9485570F10F5128CB4C2DD7B3D12FB00300CB440B40'),
  (6, 1, 8, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C948550808F20F715128CB4C2DD7B3D12FB00300E2F90BE2'),
  (7, 1, 10, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C948550808F20FF15528CB4C2DD7B3D12FB00300E35C0BEB'),
  (8, 1, 13, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C948550808F20F5028CB4C2DD7B3D12FB00300D7650B9A'),
  (9, 1, 6, 1, X'78DAB329B073CEC8C92FCACC4BB552284E4D5528C94855F0F4755728CB4C2DD7B3D12FB00300CADE0B36'),
  (10, 1, 11, 1, X'78DA0DC5D10D80200C05C055DE04B80061089DA0C1069A584AA051E2F47A3F177B3A7C582BB025A7BC3C0276A6EC138F7805A95A13821B8ADCFCBF2423D7CB06A93446A1C933C4ADA70F19921B55'),
  (11, 1, 14, 1, X'78DA33B13430313432000005B00165'),
  (12, 1, 15, 1, X'78DAB329B073CEC8C92FCACC4BB529B00BF53334303407323C7DFD158CF48C0198B108F7'),
  (13, 1, 17, 1, X'78DAD33536D1335048494D577006000E8C02A6'),
  (14, 1, 18, 1, X'78DA33D4333154482C5130325048494D577056D0C8C92C2CCD4CD1040050C006E8'),
  (15, 1, 20, 1, X'78DAD33534305448494D577006000C5C0273'),
  (16, 1, 21, 1, X'78DA73CE31020001D600E2'),
  (17, 1, 22, 1, X'78DA3337D0B334040003050100'),
  (18, 1, 24, 1, X'78DA33D0335748D737343050C8F551284F2C492D52482C5130325048494D5770060077BB0823'),
  (19, 1, 25, 1, X'78DA33D23355D048CC2C52B05530D4040014C002F1'),
  (20, 1, 26, 1, X'78DA33D53134B350C8CD55F04857482C5130325048494D57700600449205F4'),
  (21, 1, 28, 1, X'78DA1DCD310E83301044D1ABACA823DC47C6692892264D4EB0324358255E5B6B23C4ED43E8E6376F7C090F3369DC50093BEA85EA4794582762B18DF7DAD35DDE0BC5AC11DA8C9B64AD1479ADA0B27E5356B69D302171EF5D09BE8417409E6931CC43B749855D9D3B0286031973BCCDF2C59313860907DC2F2D7561FCCFC649F4FCF08EC309FE001FCE3AB9'),
  (22, 1, 29, 1, X'78DA3DC9C10D80200C05D055FE04B800E1E2DD1D0AD64802B4A125AEAF27AFEF454D87388AF4BCCC6B6E8CBC1CB65465BAFD21236017691F0CA73A781A9EEA371E729EB8A67410CE6A4EA370889BA61727B321AA'),
  (23, 1, 30, 1, X'78DAB329B0F3CD2F4B5528C957482B4A2DCE5048CC2CD25370CB290532532B538B1512F352148AB333F314CA334B3214CA134B528B14D2F28B140C4D157233F34A4B528BF56CF40BEC00936C18DF'),
  (24, 2, 2, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C94855F07471F55328CB4C2DD7B3D12FB0030069530F30'),
  (25, 2, 3, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C948550876760C5128CB4C2DD7B3D12FB0030069E40F3B'),
  (26, 2, 4, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C94855F0730B705428CB4C2DD7B3D12FB0030069A80F35'),
  (27, 2, 5, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C94855707475F75128CB4C2DD7B3D12FB0030068F20F29'),
  (28, 2, 7, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C9485570F10F5128CB4C2DD7B3D12FB003005B210EF7'),
  (29, 2, 8, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C948550808F20F715128CB4C2DD7B3D12FB003007A440F99'),
  (30, 2, 10, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C948550808F20FF15528CB4C2DD7B3D12FB003007AA70FA2'),
  (31, 2, 13, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C948550808F20F5028CB4C2DD7B3D12FB003006AF90F51'),
  (32, 2, 6, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB652284E4D5528C94855F0F4755728CB4C2DD7B3D12FB003005ABB0EED'),
  (33, 2, 11, 1, X'78DA05C1DB0D80200C05D055EE04B80061087FFCAED24023A18436BEA6F79C38D2C6746227E38095E970C325DAB87B7B718B57984FED05FA48968FA7817A46A5A685BB85B88CF40386681989'),
  (34, 2, 14, 1, X'78DA33B13430313234000005B10165'),
  (35, 2, 15, 1, X'78DAB329B073CCCDCDCFCB4CD45148CCCBA84C29CA2F2DB629B00BF5333430300500A4B20A29'),
  (36, 2, 16, 1, X'78DA3333355448494D577006000AEE0250'),
  (37, 2, 17, 1, X'78DAD33536D6335148494D577006000E9F02A9'),
  (38, 2, 18, 1, X'78DA33D033B350482C51D035365648494D577056D0C8C92C2CCD4CD1040056BC0721'),
  (39, 2, 20, 1, X'78DAD33537D7335748494D577006000F0002B4'),
  (40, 2, 21, 1, X'78DAF3F330060001B000CA'),
  (41, 2, 22, 1, X'78DA3334D73330060002F300FA'),
  (42, 2, 23, 1, X'78DA3334D43353D03054F05328CECF292DC9CCCFD304002DAC0574'),
  (43, 2, 24, 1, X'78DA0B4B2DAA5428CECF294DCA4955C8CC53284F2C492D0200577007F7'),
  (44, 2, 25, 1, X'78DA33D03353D048CC2C52B05530D4040014B102F0'),
  (45, 2, 26, 1, X'78DA33D731353050C8CD55F04857482C5130325548494D57700600442705F1'),
  (46, 2, 28, 1, X'78DA4DC9C10D80201004C056B600830D103E5472C68B219283DC8A84EEFD3ADF893DE5E6DE585EC5D3A04BB9817731889D90E2531603B20C2A710C37FE069C5A6BB12BC4BDA70F3E4B1BBC'),
  (47, 2, 29, 1, X'78DA05C1D10D83300C05C055DE047400A27C76814EF0822C821A62CB36ADD89EBB62F53D789E6C43A073DC60A21F7BC7A6739399CE3C74C6824FAA21BB6008BF2BAE10FC99E20873DE48055BA837FC68EAB19497D507572D21F7'),
  (48, 2, 30, 1, X'78DA0DC6310E80200C05D0ABFC13601CDC08A39B876862098D08841689B7D7373DDFC2511F8655C4CE9A40D21DF63CFEF2CB0A2A27F49282299630C9B823D60E32642635AC1B6E29C3589D5F5AF80087F11C0D'),
  (49, 3, 2, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C94855F07471F55328CB4C2DD7B3D12FB00300ADA80A42'),
  (50, 3, 3, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C948550876760C5128CB4C2DD7B3D12FB00300AE390A4D'),
  (51, 3, 4, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C94855F0730B705428CB4C2DD7B3D12FB00300ADFD0A47'),
  (52, 3, 5, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C94855707475F75128CB4C2DD7B3D12FB00300AD470A3B'),
  (53, 3, 7, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C9485570F10F5128CB4C2DD7B3D12FB00300A4640A09'),
  (54, 3, 8, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C948550808F20F715128CB4C2DD7B3D12FB00300B9AB0AAB'),
  (55, 3, 10, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C948550808F20FF15528CB4C2DD7B3D12FB00300BA0E0AB4'),
  (56, 3, 13, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C948550808F20F5028CB4C2DD7B3D12FB00300AF4E0A63'),
  (57, 3, 12, 1, X'78DAB329B00B4E2CCACCB352284E4D5528C9485508F7755128CB4C2DD7B3D12FB00300A4930A0A'),
  (58, 3, 11, 1, X'78DAB329B0F3A84C29CACFA9AC4A2D56C8CC53284F2C492D5248CC4B51484A2C4E2DD6B3D12FB0030003040D2A'),
  (59, 3, 15, 1, X'78DAB329B00BC9AFC84C56C8C92C2CCD4CD151C82F4A4FCCCB4CD651C8D3CBD72BD653D0084E2CCACCD3B429B00BF533B230340000A1790FB5'),
  (60, 3, 17, 1, X'78DA3334B55048494D577006000AF20252'),
  (61, 3, 18, 1, X'78DA33D433B054482C5130325548494D577006001FAD03F8'),
  (62, 3, 19, 1, X'78DAF3CB2F5148CB49CCCD4D4CCA4955C8CC5328284A4C2EC94C4E050077820955'),
  (63, 3, 20, 1, X'78DAD335355348494D577006000AC0024C'),
  (64, 3, 21, 1, X'78DA7336F1303470F3370A00000ACB0238'),
  (65, 3, 22, 1, X'78DA333431D033040002E700F5'),
  (66, 3, 24, 1, X'78DAF3CD2C4ECE4CCA495528CF2CC950284F2C492D020048180748'),
  (67, 3, 25, 1, X'78DA33D1B33053D048CC2C52B05530D4040017E8032C'),
  (68, 3, 26, 1, X'78DA33D2B354C8CD55F04857482C5130325548494D577006003BB00592'),
  (69, 3, 27, 1, X'78DA33D433B250480E50482C5130325548494D577006002D7404CC'),
  (70, 3, 28, 1, X'78DA1DC9D109C0200C00D1553280D805C4114A570834B50189C168A54E5FE9D73DB8A071A7FA106022691E0E162D2C0DB42B67736083B0B12407E3269ABF8C78F64A062827AC2A576CA5BE7021E7357CD8347EDCD1211D'),
  (71, 3, 30, 1, X'78DA0DCAE10980201006D0556E80C805C421DA40F42B84F43BCE2B1A3F7F3E7851D381CE17721ABBE053CEC7B04945E1F0DCDBC8BE78B555F2F056E998A23051A3B3F0DE63D0F403D1221A92'),
  (72, 4, 2, 1, X'78DAB329B0734E2DCE2CCDD5353436B752284E4D5528C94855F07471F55328CB4C2DD7B3D12FB00300DC830B73'),
  (73, 4, 3, 1, X'78DAB329B0734E2DCE2CCDD5353436B752284E4D5528C948550876760C5128CB4C2DD7B3D12FB00300DD140B7E'),
  (74, 4, 7, 1, X'78DAB329B0734E2DCE2CCDD5353436B752284E4D5528C9485570F10F5128CB4C2DD7B3D12FB00300D20E0B3A'),
  (75, 4, 8, 1, X'78DAB329B0734E2DCE2CCDD5353436B752284E4D5528C948550808F20F715128CB4C2DD7B3D12FB00300E9B70BDC'),
  (76, 4, 28, 1, X'78DA3D8D410A02310C45AF12662DD3853BE9D485B8702508738060A20DD4B4A441C5D3AB83B879F017EFBFD8D2FEE96C8A055009447FC390045DAA42C6171A8D307706971BAF80A43BEA9917A367E142A2D7318696624BC7C60A9E19224236BE4CC3433ADB2604AFB56CBF38D0B41ED2E99F98551C7655EF6C9F7C0C9896B33749C73701'),
  (77, 5, 2, 1, X'78DAB329B073CC2BC9284AAC50D0704A4CCECCC9292D5648048B2467166B5A2914A7A62A9464A42A78BAB8FA299465A696EBD9E817D8010019AA1298'),
  (78, 5, 3, 1, X'78DAB329B073CC2BC9284AAC50D0704A4CCECCC9292D5648048B2467166B5A2914A7A62A9464A42A043B3B86289465A696EBD9E817D801001A3B12A3'),
  (79, 5, 7, 1, X'78DAB329B073CC2BC9284AAC50D0704A4CCECCC9292D5648048B2467166B5A2914A7A62A9464A42AB8F887289465A696EBD9E817D801000810125F'),
  (80, 5, 9, 1, X'78DA05C1410A80300C04C0AFEC0BB4E0B5F4EE33826E31109A92E4FF38D3F7B8D34D8AA88F90A0607A400A46C9C2D51A2659D00531C3ABC1A7D4571EFDDCE307C8DB15CD'),
  (81, 5, 28, 1, X'78DA2DC8C10980300C05D0553280D4054AEF5EDCE1638B2D9424242938BE1EBC3D5ED67270C7440CE18DAE15E026CB095CE98687C9E0681E8331BF8C6E78129D12E46A0D95B4990B53C8AF94772D2F9C85203F'),
  (82, 5, 30, 1, X'78DA0DC8D10D80200C05C055DE04B800E1CB0D9CA0811A1B81368504DD5EEFF3A2A59DB3F6494D3A4DC69279612819A817ACBF3CE060BED1B848A68A4CCE38D561AE76BD951E19216E963E29EF1B7D'),
  (83, 1, 28, 2, X'78DA0DC9C10D80201004C056B601A50142053671091B34018E1C28D2BDCE777C0B87D6B40D5A01DFA6FD366228B24E643ECC1D4516A214497F90E384D408B96CCAEABB772D7C74D218F5');
INSERT INTO element_biblio VALUES
  (21, 1),
  (21, 2),
  (22, 1),
  (46, 1),
  (47, 1),
  (70, 1),
  (76, 1),
  (81, 1);
INSERT INTO keyinfo VALUES
  (1, 1, X'78DA1DC8CD0D83300C06D055BE050A875EA35C7AE800B040000B5B0AB6951F01DB53F5F85EE077FC70B6224A61FC2178FC162295CAAF9B72B6137BAA38A53112BCEB4EDA609B9501B35DB262B921CA29A726A603A6EE6EA555AC762CBDFE338C1E1FDB9D2622', 1),
  (2, 2, X'78DA0DC8410E83300C04C0AFEC032A38F4D82812E2256E41D852C846764ACBEF618E93F499A77D67357940AA9E8BF31B69BC3BB53CB3D0CB1A814D023FEB0A41A8780317FA8099EE0C3BD6173AFFF6C1FB84559522DD588734B67C01AFAE22C4', NULL),
  (3, 3, X'78DA25C6310E83300C05D0ABFC035461608DB2545D593881D558C592C1C17111DCBE487DD3CBCB586672D9F2702FB732B11F0CFAF016094F5373E5DE1FB0FA1F54F6AF54C442013EA8995370873355D12BE17586F3CA7A21EC9477CA432B3F3C0124A3', 3),
  (4, 4, X'78DAB3C930B6734E2DCE2CCDD5353436B7D107726D0AEC82125332F313934B32CB5215328BF34BF20B52AD15D2137373131512F3521492524B12155273334B4A528BF46CF40BEC00398A17CE', NULL),
  (5, 5, X'78DAB3C930B673CC2BC9284AACB0D107B26D0AEC9C12934B528B3213731412D353F34AAC158A0BF28B528B15128B5215CA528B2A150A528B8A338B4B80727A36FA05760017A517BD', NULL);

-- menu: top-level items carry an element category and a row per profile; containers have none
-- display_order runs over the whole menu so that every container comes before its children
INSERT INTO menu_item (menu_item_id, name, short_name, parent_menu_item_id, element_category_id, display_order) VALUES
  (100, 'Key Info', 'Key Info', NULL, 1, 1),
  (101, 'Substance Identification', 'ID', NULL, 2, 2),
  (102, 'Protective Distance', 'Prot. Dist.', NULL, 8, 3),
  (103, 'Protective Distance', 'Prot. Dist.', NULL, 9, 4),
  (104, 'Protective Distance Map', 'Map', NULL, 10, 5),
  (105, 'Hazards', NULL, NULL, NULL, 6),
  (106, 'Health Effects', 'Health', 105, 28, 7),
  (107, 'Fire Fighting', 'Fire', 105, 29, 8),
  (108, 'Reactivity', 'React', 105, 11, 9),
  (109, 'NFPA 704 Placard', 'NFPA', 105, 4, 10),
  (110, 'Properties', NULL, NULL, NULL, 11),
  (111, 'Physical Properties Summary', 'Summary', 110, 13, 12),
  (112, 'Autoignition Temperature', 'AUTO', 110, 16, 13),
  (113, 'Boiling Point', 'BP', 110, 17, 14),
  (114, 'Density/Specific Gravity', 'DEN', 110, 18, 15),
  (115, 'Flash Point', 'FLPT', 110, 19, 16),
  (116, 'Melting Point', 'MP', 110, 20, 17),
  (117, 'Molecular Formula', 'MF', 110, 21, 18),
  (118, 'Molecular Weight', 'MW', 110, 22, 19),
  (119, 'pH', 'PH', 110, 23, 20),
  (120, 'Solubility', 'SOL', 110, 24, 21),
  (121, 'Vapor Density', 'VAPD', 110, 25, 22),
  (122, 'Vapor Pressure', 'VAP', 110, 26, 23),
  (123, 'Viscosity', 'VISC', 110, 27, 24),
  (130, 'Medical', NULL, NULL, NULL, 25),
  (131, 'First Aid', 'First Aid', 130, 30, 26),
  (132, 'AEGL', 'AEGL', 130, 5, 27),
  (140, 'ERG 2016', 'ERG', NULL, 7, 28),
  (141, 'WMD Response Guidebook', 'WMD', NULL, 12, 29),
  (142, 'Images', 'Images', NULL, 6, 30),
  (143, 'Substance Categories', 'Categories', NULL, 3, 31);
INSERT INTO profile_menu_item_key VALUES
  (1, 100),
  (1, 101),
  (1, 102),
  (1, 103),
  (1, 104),
  (1, 140),
  (1, 141),
  (1, 142),
  (2, 100),
  (2, 101),
  (2, 102),
  (2, 103),
  (2, 104),
  (2, 140),
  (2, 141),
  (2, 142),
  (2, 143),
  (3, 100),
  (3, 101),
  (3, 102),
  (3, 103),
  (3, 140),
  (3, 141),
  (3, 142),
  (4, 100),
  (4, 101),
  (4, 141),
  (4, 142),
  (4, 143),
  (2, 132),
  (4, 132);
INSERT INTO substance_cat_menu_item_key VALUES
  (2, 100),
  (2, 101),
  (2, 102),
  (2, 103),
  (2, 104),
  (2, 105),
  (2, 106),
  (2, 107),
  (2, 108),
  (2, 109),
  (2, 110),
  (2, 111),
  (2, 112),
  (2, 113),
  (2, 114),
  (2, 115),
  (2, 116),
  (2, 117),
  (2, 118),
  (2, 119),
  (2, 120),
  (2, 121),
  (2, 122),
  (2, 123),
  (2, 130),
  (2, 131),
  (2, 132),
  (2, 140),
  (2, 141),
  (2, 142),
  (2, 143),
  (4, 100),
  (4, 101),
  (4, 102),
  (4, 103),
  (4, 104),
  (4, 105),
  (4, 106),
  (4, 107),
  (4, 108),
  (4, 109),
  (4, 110),
  (4, 111),
  (4, 112),
  (4, 113),
  (4, 114),
  (4, 115),
  (4, 116),
  (4, 117),
  (4, 118),
  (4, 119),
  (4, 120),
  (4, 121),
  (4, 122),
  (4, 123),
  (4, 130),
  (4, 131),
  (4, 132),
  (4, 140),
  (4, 141),
  (4, 142),
  (4, 143),
  (34, 100),
  (34, 101),
  (34, 102),
  (34, 103),
  (34, 104),
  (34, 105),
  (34, 106),
  (34, 107),
  (34, 108),
  (34, 109),
  (34, 110),
  (34, 111),
  (34, 112),
  (34, 113),
  (34, 114),
  (34, 115),
  (34, 116),
  (34, 117),
  (34, 118),
  (34, 119),
  (34, 120),
  (34, 121),
  (34, 122),
  (34, 123),
  (34, 130),
  (34, 131),
  (34, 132),
  (34, 140),
  (34, 141),
  (34, 142),
  (34, 143);

-- images
INSERT INTO substance_image VALUES
  (1, 1, 'Chlorine ton cylinder', 'A one-ton chlorine cylinder (sample picture).', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A73000000104944415478DA63A8386103440C100A002A8E05F151CB7D240000000049454E44AE426082', 'chlorine_thumb.png', 2, 2, 'chlorine.png', 2, 'IMG-0001', 1, X'89504E470D0A1A0A0000000D494844520000000400000004080200000026930929000000104944415478DA63A8386103470CC471006D9217C11BFDE15A0000000049454E44AE426082'),
  (2, 2, 'Ammonia nurse tank', 'An ammonia nurse tank (sample picture).', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000000E4944415478DA633801060C100A0041AE09611ECFD3B50000000049454E44AE426082', 'ammonia_thumb.png', 2, 2, 'ammonia.png', 0, 'IMG-0002', 1, X'89504E470D0A1A0A0000000D4948445200000004000000040802000000269309290000000F4944415478DA633881041888E30000CF6125812F159FB20000000049454E44AE426082');

-- NFPA
INSERT INTO nfpa VALUES
  (1, 1, 3, 0, 0, 1, NULL),
  (2, 2, 3, 1, 0, 0, 'anhydrous'),
  (3, 3, 4, 1, 1, 0, NULL);
INSERT INTO nfpa_health_hazard VALUES
  (0, '0', 'Health: Minimal hazard'),
  (1, '1', 'Health: Slight hazard'),
  (2, '2', 'Health: Moderate hazard'),
  (3, '3', 'Health: Serious hazard'),
  (4, '4', 'Health: Severe hazard');
INSERT INTO nfpa_flammability_hazard VALUES
  (0, '0', 'Flammability: Minimal hazard'),
  (1, '1', 'Flammability: Slight hazard'),
  (2, '2', 'Flammability: Moderate hazard'),
  (3, '3', 'Flammability: Serious hazard'),
  (4, '4', 'Flammability: Severe hazard');
INSERT INTO nfpa_instability_hazard VALUES
  (0, '0', 'Instability: Minimal hazard'),
  (1, '1', 'Instability: Slight hazard'),
  (2, '2', 'Instability: Moderate hazard'),
  (3, '3', 'Instability: Serious hazard'),
  (4, '4', 'Instability: Severe hazard');
INSERT INTO nfpa_special_hazard VALUES
  (0, NULL, NULL),
  (1, 'OX', 'Oxidizer'),
  (2, 'W', 'Reacts with water in an unusual or dangerous manner');

-- AEGL (units 3 = ppm, 4 = mg/m3)
INSERT INTO units VALUES
  (1, 'm', 'm'),
  (2, 'ft', 'ft'),
  (3, 'ppm', 'ppm'),
  (4, 'mg/m3', 'mg/m<sup>3</sup>');
INSERT INTO aegl_stage VALUES
  (1, 'Final', 'aeglFinal'),
  (2, 'Interim', 'aeglInterim');
INSERT INTO aegl VALUES
  (1, 1, 3, 1, '2008-01-01 00:00:00', '0.50', '0.50', '0.50', '0.50', '0.50', '2.8', '2.8', '2.0', '1.0', '0.71', '50', '28', '20', '10', '7.1', 'Sample values.'),
  (2, 1, 3, 2, '2002-01-01 00:00:00', '0.5', '0.5', '0.5', '0.5', '0.5', '3.0', '3.0', '2.0', '1.0', '0.7', '55', '30', '20', '10', '7.0', 'Older interim sample values.'),
  (3, 2, 3, 1, '2009-01-01 00:00:00', '30', '30', '30', '30', '30', '220', '220', '160', '110', '110', '2700', '1600', '1100', '550', '390', NULL),
  (4, 3, 4, 1, '2003-01-01 00:00:00', '0.0069', '0.0040', '0.0028', '0.0010', '0.00071', '0.087', '0.050', '0.035', '0.017', '0.013', '0.38', '0.19', '0.13', '0.070', '0.051', NULL);

-- WMD guide pages
INSERT INTO wmd_guide_page VALUES
  (1, 'Nerve Agents', 23, '<h3>Nerve Agents</h3><p>Isolate, evacuate downwind, use full protective equipment. (sample)</p>');
INSERT INTO wmd_guide_page_substance VALUES
  (1, 3);

-- search (types: 1 property, 2 symptom, 3 NFPA, 4 substance category, 5 ERG image / transport)
INSERT INTO search_subject VALUES
  (1, 1, 'Physical State', 'State', 1),
  (2, 1, 'Color', NULL, 2),
  (3, 1, 'Odor', NULL, 3),
  (4, 2, 'Eyes', NULL, 1),
  (5, 2, 'Respiratory', 'Resp', 2),
  (6, 2, 'Skin', NULL, 3),
  (7, 3, 'Health', NULL, 1),
  (8, 3, 'Flammability', 'Flam', 2),
  (9, 4, 'Substance Category', 'Category', 1),
  (10, 5, 'Placard', NULL, 1),
  (11, 5, 'Rail Car', NULL, 2),
  (12, 5, 'Road Trailer', NULL, 3);
INSERT INTO search_value VALUES
  (1, 1, NULL, 'Gas', 1),
  (2, 1, NULL, 'Liquid', 2),
  (3, 1, NULL, 'Solid', 3),
  (4, 2, NULL, 'Colorless', 1),
  (5, 2, NULL, 'Greenish-yellow', 2),
  (6, 3, NULL, 'Pungent/irritating', 1),
  (7, 3, NULL, 'Fruity', 2),
  (8, 3, NULL, 'Odorless', 3),
  (9, 4, NULL, 'Tearing', 1),
  (10, 4, NULL, 'Pinpoint pupils', 2),
  (11, 5, NULL, 'Cough', 1),
  (12, 5, NULL, 'Wheezing', 2),
  (13, 5, NULL, 'Shortness of breath', 3),
  (14, 6, NULL, 'Burns', 1),
  (15, 6, NULL, 'Sweating', 2),
  (16, 7, NULL, '4', 1),
  (17, 7, NULL, '3', 2),
  (18, 8, NULL, '0', 1),
  (19, 8, NULL, '1', 2),
  (20, 9, NULL, 'Chemical', 1),
  (21, 9, 20, 'Toxic Industrial Chemicals', 2),
  (22, 9, 20, 'Chemical Warfare Agents', 3),
  (23, 9, NULL, 'Radiological', 4),
  (24, 9, NULL, 'Biological', 5),
  (25, 10, NULL, 'Placard 2 - Poison Gas', 1),
  (26, 10, NULL, 'Placard 8 - Corrosive', 2),
  (27, 10, NULL, 'Placard 6 - Poison', 3),
  (28, 11, NULL, 'Pressure tank car', 1),
  (29, 12, NULL, 'Cargo tank truck', 1);
INSERT INTO search_index VALUES
  (1, 1, 1),
  (1, 2, 5),
  (1, 3, 6),
  (1, 4, 9),
  (1, 5, 11),
  (1, 5, 12),
  (1, 5, 13),
  (1, 6, 14),
  (1, 7, 17),
  (1, 8, 18),
  (1, 9, 20),
  (1, 9, 21),
  (1, 10, 25),
  (1, 11, 28),
  (1, 12, 29),
  (2, 1, 1),
  (2, 2, 4),
  (2, 3, 6),
  (2, 4, 9),
  (2, 5, 11),
  (2, 5, 13),
  (2, 6, 14),
  (2, 7, 17),
  (2, 8, 19),
  (2, 9, 20),
  (2, 9, 21),
  (2, 10, 25),
  (2, 10, 26),
  (2, 11, 28),
  (2, 12, 29),
  (3, 1, 2),
  (3, 2, 4),
  (3, 3, 8),
  (3, 4, 10),
  (3, 5, 12),
  (3, 5, 13),
  (3, 6, 15),
  (3, 7, 16),
  (3, 8, 19),
  (3, 9, 20),
  (3, 9, 22),
  (3, 10, 27),
  (4, 1, 3),
  (4, 9, 23),
  (5, 1, 3),
  (5, 9, 24);
INSERT INTO no_subject VALUES
  (3, 4),
  (3, 5),
  (2, 5);

-- reactivity
INSERT INTO react_group VALUES
  (1, 'Oxidizing Agents, Strong', 'Not flammable; may ignite combustibles', 'Very reactive', 'Often toxic', NULL, 0),
  (2, 'Bases, Strong', 'Generally not flammable', 'Reactive with acids', 'Corrosive', NULL, 0),
  (3, 'Organophosphates, Phosphothioates, and Phosphodithioates', 'Combustible', 'Hydrolyzed by bases', 'Highly toxic', NULL, 0),
  (4, 'Water and Aqueous Solutions', 'Not flammable', 'Reacts with water-reactive materials', 'Not toxic', NULL, 0),
  (5, 'Explosives', 'Explosive', 'Unstable', 'Varies', 'Special hazard group', 1);
INSERT INTO substance_react_group VALUES
  (1, 1),
  (2, 2),
  (3, 3);
INSERT INTO reactivity VALUES
  (1, 1, 2, 'Chloramine gases may form.', 'Mixing strong oxidizers with bases can release heat and toxic gases.'),
  (2, 1, 3, 'Hydrogen chloride may form.', 'Oxidizers can react violently with organophosphates.'),
  (3, 2, 3, NULL, 'Bases hydrolyze organophosphates with heat.');
INSERT INTO react_hazard_type VALUES
  (1, 'Heat Generation', 'H', 'hazard_heat'),
  (2, 'Toxic Gas', 'GT', 'hazard_toxic_gas'),
  (3, 'Fire', 'F', 'hazard_fire'),
  (4, 'Not Reactive', 'NR', 'hazard_none');
INSERT INTO react_hazard VALUES
  (1, 1, 'Exothermic reaction at ambient temperatures'),
  (2, 2, 'Generation of toxic gas'),
  (3, 3, 'May cause fire'),
  (4, 4, 'No known hazardous reaction');
INSERT INTO reactivity_react_hazard VALUES
  (1, 1),
  (1, 2),
  (2, 1),
  (2, 3),
  (3, 1),
  (3, 4);
INSERT INTO react_gas_product VALUES
  (1, 'Chloramine', 'NH2Cl', NULL),
  (2, 'Hydrogen chloride', 'HCl', NULL),
  (3, 'Nitrogen trichloride', 'NCl3', NULL);
INSERT INTO reactivity_react_gas_product VALUES
  (1, 1),
  (1, 3),
  (2, 2);

-- ERG materials (locale_id 1 = EN_US)
INSERT INTO erg_material VALUES
  (1, 1, 'Chlorine', 'Cl2', '1017', 124, 0, 1, 0, 0, 2, 2),
  (2, 1, 'Ammonia, anhydrous', 'NH3', '1005', 125, 0, 1, 0, 0, 1, 1),
  (3, 1, 'Sarin', 'C4H10FO2P', '2810', 153, 0, 1, 1, 0, 5, 7),
  (4, 1, 'Phosphorus trichloride', 'PCl3', '1809', 137, 1, 1, 0, 0, 4, 5),
  (5, 1, 'Hydrogen chloride, anhydrous', 'HCl', '1050', 125, 0, 1, 0, 0, 3, 3),
  (6, 1, 'Radioactive material, Type A package', NULL, '2915', 163, 0, 0, 0, 0, 7, 6),
  (7, 1, 'Infectious substance, affecting humans', NULL, '2814', 158, 0, 0, 0, 0, 6, 4);
INSERT INTO substance_erg_material_key VALUES
  (1, 1),
  (2, 2),
  (3, 3),
  (4, 6),
  (5, 7);
INSERT INTO erg_sorted_material VALUES
  (1, 1, '1017', '1017', 1, 'Chlorine', 1017, 124, 0, 1),
  (2, 1, 'Chlorine', 'Chlorine', 2, 'Chlorine', 1017, 124, 0, 1),
  (3, 2, '1005', '1005', 1, 'Ammonia, anhydrous', 1005, 125, 0, 1),
  (4, 2, 'Ammonia, anhydrous', 'Ammoniaanhydrous', 2, 'Ammonia, anhydrous', 1005, 125, 0, 1),
  (5, 3, '2810', '2810', 1, 'Sarin', 2810, 153, 0, 1),
  (6, 3, 'Sarin', 'Sarin', 2, 'Sarin', 2810, 153, 0, 1),
  (7, 4, '1809', '1809', 1, 'Phosphorus trichloride', 1809, 137, 0, 1),
  (8, 4, 'Phosphorus trichloride', 'Phosphorustrichloride', 2, 'Phosphorus trichloride', 1809, 137, 0, 1),
  (9, 5, '1050', '1050', 1, 'Hydrogen chloride, anhydrous', 1050, 125, 0, 1),
  (10, 5, 'Hydrogen chloride, anhydrous', 'Hydrogenchlorideanhydrous', 2, 'Hydrogen chloride, anhydrous', 1050, 125, 0, 1),
  (11, 6, '2915', '2915', 1, 'Radioactive material, Type A package', 2915, 163, 0, 0),
  (12, 6, 'Radioactive material, Type A package', 'RadioactivematerialTypeApackage', 2, 'Radioactive material, Type A package', 2915, 163, 0, 0),
  (13, 7, '2814', '2814', 1, 'Infectious substance, affecting humans', 2814, 158, 0, 0),
  (14, 7, 'Infectious substance, affecting humans', 'Infectioussubstanceaffectinghumans', 2, 'Infectious substance, affecting humans', 2814, 158, 0, 0),
  (15, 1, '1017', 'UN1017', 1, 'Chlorine', 1017, 124, 0, 1),
  (16, 2, '1005', 'UN1005', 1, 'Ammonia, anhydrous', 1005, 125, 0, 1),
  (17, 3, '2810', 'UN2810', 1, 'Sarin', 2810, 153, 0, 1),
  (18, 4, '1809', 'UN1809', 1, 'Phosphorus trichloride', 1809, 137, 0, 1),
  (19, 5, '1050', 'UN1050', 1, 'Hydrogen chloride, anhydrous', 1050, 125, 0, 1),
  (20, 6, '2915', 'UN2915', 1, 'Radioactive material, Type A package', 2915, 163, 0, 0),
  (21, 7, '2814', 'UN2814', 1, 'Infectious substance, affecting humans', 2814, 158, 0, 0);
INSERT INTO erg_tiipad_distances VALUES
  (1, 1, NULL, '200 ft', '60 m', '0.2 mi', '0.3 km', '0.7 mi', '1.1 km', '1500 ft', '500 m', '1.9 mi', '3.0 km', '4.9 mi', '7.9 km', 0),
  (2, 2, NULL, '100 ft', '30 m', '0.1 mi', '0.1 km', '0.1 mi', '0.2 km', '500 ft', '150 m', '0.5 mi', '0.8 km', '1.3 mi', '2.0 km', 0),
  (3, 3, '(when used as a weapon)', '200 ft', '60 m', '0.2 mi', '0.4 km', '0.7 mi', '1.1 km', '1000 ft', '300 m', '1.1 mi', '1.8 km', '2.1 mi', '3.4 km', 0),
  (4, 4, '(when spilled in water)', '100 ft', '30 m', '0.1 mi', '0.1 km', '0.2 mi', '0.3 km', '300 ft', '100 m', '0.4 mi', '0.6 km', '1.2 mi', '1.9 km', 1),
  (5, 5, NULL, '100 ft', '30 m', '0.1 mi', '0.1 km', '0.2 mi', '0.3 km', '1000 ft', '300 m', '0.9 mi', '1.4 km', '2.4 mi', '3.9 km', 0);
INSERT INTO erg_toxic_gases_key VALUES
  (4, 5);
INSERT INTO erg_table3_container_type VALUES
  (1, 'Rail tank car'),
  (2, 'Highway tank truck or trailer'),
  (3, 'Multiple ton cylinders');
INSERT INTO erg_table3_material_key VALUES
  (1, 1, 'Chlorine'),
  (2, 2, 'Ammonia, anhydrous');
INSERT INTO erg_table3 VALUES
  (1, 1, 1, '3000 ft', '1000 m', '6.8 mi', '11.0 km', '9.9 mi', '15.9 km', '9.9 mi', '15.9 km', '9.9 mi', '15.9 km', '9.9 mi', '15.9 km', '9.9 mi', '15.9 km'),
  (2, 2, 1, '2000 ft', '600 m', '3.2 mi', '5.1 km', '6.5 mi', '10.5 km', '7.9 mi', '12.7 km', '4.4 mi', '7.0 km', '7.7 mi', '12.4 km', '9.9 mi', '15.9 km'),
  (3, 3, 1, '1000 ft', '300 m', '1.3 mi', '2.0 km', '2.1 mi', '3.4 km', '2.9 mi', '4.7 km', '1.9 mi', '3.1 km', '3.3 mi', '5.3 km', '4.3 mi', '6.9 km'),
  (4, 1, 2, '1000 ft', '300 m', '1.7 mi', '2.7 km', '3.4 mi', '5.4 km', '4.3 mi', '6.9 km', '3.8 mi', '6.1 km', '5.9 mi', '9.5 km', '6.4 mi', '10.3 km'),
  (5, 2, 2, '500 ft', '150 m', '0.6 mi', '1.0 km', '1.3 mi', '2.1 km', '1.6 mi', '2.6 km', '1.7 mi', '2.7 km', '2.7 mi', '4.4 km', '3.4 mi', '5.4 km'),
  (6, 3, 2, '300 ft', '100 m', '0.3 mi', '0.5 km', '0.6 mi', '1.0 km', '0.8 mi', '1.3 km', '0.9 mi', '1.4 km', '1.4 mi', '2.3 km', '1.7 mi', '2.7 km');

-- ERG guide pages: sentence codes 0 plain, 2 category header, 3 section, 4 subsection, 5 guide number
INSERT INTO erg_sentence VALUES
  (1, 0, 'As an immediate precautionary measure, isolate spill or leak area for at least 100 meters (330 feet) in all directions.'),
  (2, 0, 'Fire: If tank, rail car or tank truck is involved in a fire, ISOLATE for 1600 meters (1 mile) in all directions.'),
  (3, 5, '124'),
  (4, 2, 'GASES - TOXIC AND/OR CORROSIVE - OXIDIZING'),
  (5, 3, 'POTENTIAL HAZARDS'),
  (6, 4, 'HEALTH'),
  (7, 0, 'TOXIC; may be fatal if inhaled or absorbed through skin.'),
  (8, 4, 'FIRE OR EXPLOSION'),
  (9, 0, 'Substance does not burn but will support combustion.'),
  (10, 3, 'PUBLIC SAFETY'),
  (11, 0, 'CALL Emergency Response Telephone Number on Shipping Paper first.'),
  (12, 4, 'PROTECTIVE CLOTHING'),
  (13, 0, 'Wear positive pressure self-contained breathing apparatus (SCBA).'),
  (14, 4, 'EVACUATION'),
  (15, 0, 'Spill: See Table 1 - Initial Isolation and Protective Action Distances.'),
  (16, 3, 'EMERGENCY RESPONSE'),
  (17, 4, 'FIRST AID'),
  (18, 0, 'Move victim to fresh air. Call 911 or emergency medical service.'),
  (19, 5, '125'),
  (20, 2, 'GASES - CORROSIVE'),
  (21, 0, 'TOXIC; may be fatal if inhaled, ingested or absorbed through skin.'),
  (22, 0, 'Some may burn but none ignite readily.'),
  (23, 0, 'As an immediate precautionary measure, isolate spill or leak area for at least 50 meters (150 feet) in all directions.'),
  (24, 0, 'Fire: If tank, rail car or tank truck is involved in a fire, ISOLATE for 800 meters (1/2 mile) in all directions.'),
  (25, 5, '137'),
  (26, 2, 'SUBSTANCES - WATER-REACTIVE - CORROSIVE'),
  (27, 0, 'CORROSIVE and/or TOXIC; inhalation, ingestion or contact may cause severe injury.'),
  (28, 0, 'Some of these materials may burn, but none ignite readily.'),
  (29, 5, '153'),
  (30, 2, 'SUBSTANCES - TOXIC AND/OR CORROSIVE (COMBUSTIBLE)'),
  (31, 0, 'TOXIC; inhalation, ingestion or skin contact may cause severe injury or death.'),
  (32, 0, 'Combustible material: may burn but does not ignite readily.'),
  (33, 0, 'As an immediate precautionary measure, isolate spill or leak area for at least 25 meters (80 feet) in all directions.'),
  (34, 5, '158'),
  (35, 2, 'INFECTIOUS SUBSTANCES'),
  (36, 0, 'Inhalation or contact with substance may cause infection, disease or death.'),
  (37, 0, 'Fire: If tank, rail car or tank truck is involved in a fire, ISOLATE for 300 meters (1000 feet) in all directions.'),
  (38, 5, '163'),
  (39, 2, 'RADIOACTIVE MATERIALS (LOW TO HIGH LEVEL RADIATION)'),
  (40, 0, 'Radiation presents minimal risk during most transportation accidents.'),
  (41, 0, 'Some of these materials may burn, but most do not ignite readily.');
INSERT INTO erg_guide_page VALUES
  (1, 124, 3),
  (2, 124, 4),
  (3, 124, 5),
  (4, 124, 6),
  (5, 124, 7),
  (6, 124, 8),
  (7, 124, 9),
  (8, 124, 10),
  (9, 124, 11),
  (10, 124, 1),
  (11, 124, 12),
  (12, 124, 13),
  (13, 124, 14),
  (14, 124, 15),
  (15, 124, 2),
  (16, 124, 16),
  (17, 124, 17),
  (18, 124, 18),
  (19, 125, 19),
  (20, 125, 20),
  (21, 125, 5),
  (22, 125, 6),
  (23, 125, 21),
  (24, 125, 8),
  (25, 125, 22),
  (26, 125, 10),
  (27, 125, 11),
  (28, 125, 1),
  (29, 125, 12),
  (30, 125, 13),
  (31, 125, 14),
  (32, 125, 15),
  (33, 125, 2),
  (34, 125, 16),
  (35, 125, 17),
  (36, 125, 18),
  (37, 137, 25),
  (38, 137, 26),
  (39, 137, 5),
  (40, 137, 6),
  (41, 137, 27),
  (42, 137, 8),
  (43, 137, 28),
  (44, 137, 10),
  (45, 137, 11),
  (46, 137, 23),
  (47, 137, 12),
  (48, 137, 13),
  (49, 137, 14),
  (50, 137, 15),
  (51, 137, 24),
  (52, 137, 16),
  (53, 137, 17),
  (54, 137, 18),
  (55, 153, 29),
  (56, 153, 30),
  (57, 153, 5),
  (58, 153, 6),
  (59, 153, 31),
  (60, 153, 8),
  (61, 153, 32),
  (62, 153, 10),
  (63, 153, 11),
  (64, 153, 23),
  (65, 153, 12),
  (66, 153, 13),
  (67, 153, 14),
  (68, 153, 15),
  (69, 153, 24),
  (70, 153, 16),
  (71, 153, 17),
  (72, 153, 18),
  (73, 158, 34),
  (74, 158, 35),
  (75, 158, 5),
  (76, 158, 6),
  (77, 158, 36),
  (78, 158, 8),
  (79, 158, 28),
  (80, 158, 10),
  (81, 158, 11),
  (82, 158, 33),
  (83, 158, 12),
  (84, 158, 13),
  (85, 158, 14),
  (86, 158, 15),
  (87, 158, 24),
  (88, 158, 16),
  (89, 158, 17),
  (90, 158, 18),
  (91, 163, 38),
  (92, 163, 39),
  (93, 163, 5),
  (94, 163, 6),
  (95, 163, 40),
  (96, 163, 8),
  (97, 163, 41),
  (98, 163, 10),
  (99, 163, 11),
  (100, 163, 33),
  (101, 163, 12),
  (102, 163, 13),
  (103, 163, 14),
  (104, 163, 15),
  (105, 163, 37),
  (106, 163, 16),
  (107, 163, 17),
  (108, 163, 18);
INSERT INTO erg_guide_distances VALUES
  (1, 124, 100, '100 meters', '330 feet', 1, NULL, NULL, NULL, 800, '800 meters', '1/2 mile', 15, 1, 1600, '1600 meters', '1 mile', 2),
  (2, 125, 100, '100 meters', '330 feet', 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, 1600, '1600 meters', '1 mile', 2),
  (3, 137, 50, '50 meters', '150 feet', 23, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, 800, '800 meters', '1/2 mile', 24),
  (4, 153, 50, '50 meters', '150 feet', 23, 25, '25 meters', '80 feet', NULL, NULL, NULL, NULL, 0, 800, '800 meters', '1/2 mile', 24),
  (5, 158, 25, '25 meters', '80 feet', 33, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, 800, '800 meters', '1/2 mile', 24),
  (6, 163, 25, '25 meters', '80 feet', 33, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 0, 300, '300 meters', '1000 feet', 37);
INSERT INTO erg_image_type VALUES
  (1, 'PlacardMarking', 'Placards and Markings'),
  (2, 'RailCarPlacard', 'Rail Cars'),
  (3, 'RoadTransportLabel', 'Road Trailers');
INSERT INTO erg_image VALUES
  (1, 1, 'Placard 2 - Poison Gas', 'Poison Gas', 1, 124, 2, 2, 25, 'White diamond with skull and crossbones, class 2.', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000000E4944415478DA63F80F060C100A0053BA0BF585C46E110000000049454E44AE426082'),
  (2, 1, 'Placard 8 - Corrosive', 'Corrosive', 2, 153, 2, 2, 26, 'Black and white diamond, class 8.', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000000E4944415478DA6310010306080500069E00F15FC529C50000000049454E44AE426082'),
  (3, 1, 'Placard 6 - Poison', 'Poison', 3, 153, 2, 2, 27, 'White diamond, class 6.', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000000E4944415478DA63F800060C100A004ECE0B4149480DC70000000049454E44AE426082'),
  (4, 1, 'Placard 7 - Radioactive', 'Radioactive', 4, 163, 2, 2, NULL, 'Yellow and white diamond, class 7.', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A73000000104944415478DA63F87587018818201400375E0759CF84BF8C0000000049454E44AE426082'),
  (5, 2, 'Pressure tank car', 'Pressure car', 1, NULL, 2, 2, 28, 'Tank car with a protective housing on top.', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000000E4944415478DA63880203060805001D960439AFFE8C770000000049454E44AE426082'),
  (6, 3, 'Cargo tank truck', 'Cargo tank', 1, NULL, 2, 2, 29, 'Pressure cargo tank with rounded heads.', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000000E4944415478DA635800060C100A00348E0781FBFCF70B0000000049454E44AE426082');
INSERT INTO erg_bleve VALUES
  (1, '100', '400', '3.3', '1.0', '10.6', '3.2', '200', '100', '4 min', '8 min', '33', '10', '295', '90', '154', '47', '308', '94', '18', '68'),
  (2, '2000', '8000', '6.6', '2.0', '24.6', '7.5', '4000', '2000', '12 min', '30 min', '125', '38', '1115', '340', '577', '176', '1154', '352', '164', '620');
INSERT INTO erg_ied_standoff_hiexp VALUES
  (1, 'Pipe bomb', 1, 'ied_pipe', '5 lbs', '2.3 kg', '70 ft', '21 m', '71-1199 ft', '22-365 m', '1200 ft', '366 m'),
  (2, 'Suicide vest', 2, 'ied_vest', '20 lbs', '9 kg', '110 ft', '34 m', '111-1699 ft', '35-518 m', '1700 ft', '518 m'),
  (3, 'Car', 3, 'ied_car', '500 lbs', '227 kg', '320 ft', '98 m', '321-1899 ft', '99-579 m', '1900 ft', '579 m');
INSERT INTO erg_ied_standoff_lpg VALUES
  (1, 'Small LPG tank', 1, '20 lbs', '9 kg', '40 ft', '12 m', '160 ft', '48 m'),
  (2, 'Commercial/residential LPG tank', 3, '2000 lbs', '907 kg', '184 ft', '56 m', '735 ft', '224 m');

-- CHEMM-IST: question 1 comes first; answer 101 is "Unconscious". The screen counts an assessment
-- finished at 11 answers when unconscious (alertness and the 10 SIGN/SIGN_UNCONSCIOUS questions)
-- and at 15 when conscious (all but SIGN_UNCONSCIOUS), or 14 when wheezing skips shortness of breath.
INSERT INTO chemmist_question VALUES
  (1, 'State of Alertness', 'State of Alertness', 'How alert is the patient?', 'Check response to voice and touch.', 0, 1, 'SIGN', 'Unconscious', 'Alert', 'Confused/Lethargic', ''),
  (2, 'Pupil Size', 'Pupil Size', 'Look at both pupils in normal light.', 'Pinpoint pupils suggest a cholinergic or opioid agent.', 0, 1, 'SIGN_UNCONSCIOUS', 'Pinpoint', 'Normal', 'Dilated', ''),
  (3, 'Wheezing', 'Wheezing', 'Is there wheezing on breathing?', 'Listen for whistling on exhaling.', 0, 2, 'SIGN', 'Yes', 'No', 'Unknown', ''),
  (4, 'Shortness of Breath', 'Shortness of Breath', 'Does the patient report shortness of breath?', 'Ask the patient.', 1, 2, 'SYMPTOM', 'Yes', 'No', 'Unknown', ''),
  (5, 'Eye Irritation', 'Eye Irritation', 'Does the patient report burning eyes?', 'Ask the patient.', 1, 2, 'SYMPTOM', 'Yes', 'No', 'Unknown', ''),
  (6, 'Seizures', 'Seizures', 'Is the patient having seizures?', 'Look for rhythmic jerking.', 0, 2, 'SIGN', 'Yes', 'No', 'Unknown', ''),
  (7, 'Breathing Rate', 'Breathing Rate', 'Count the breaths for 30 seconds.', 'Very slow breathing suggests a sedating agent.', 0, 1, 'SIGN', 'Fast', 'Normal', 'Slow', ''),
  (8, 'Heart Rate', 'Heart Rate', 'Take the pulse for 30 seconds.', 'Count the beats at the wrist or neck.', 0, 1, 'SIGN', 'Fast', 'Normal', 'Slow', ''),
  (9, 'Excess Secretions', 'Excess Secretions', 'Is there drooling, tearing or a runny nose?', 'Look at the mouth, eyes and nose.', 0, 2, 'SIGN', 'Yes', 'No', 'Unknown', ''),
  (10, 'Muscle Twitching', 'Muscle Twitching', 'Are there small twitches under the skin?', 'Look at the face and limbs.', 0, 2, 'SIGN', 'Yes', 'No', 'Unknown', ''),
  (11, 'Skin Color', 'Skin Color', 'What color is the skin?', 'Check the lips and nail beds.', 0, 1, 'SIGN', 'Red/Flushed', 'Normal', 'Blue/Gray', ''),
  (12, 'Vomiting', 'Vomiting', 'Has the patient vomited?', 'Ask bystanders too.', 0, 2, 'SIGN', 'Yes', 'No', 'Unknown', ''),
  (13, 'Coughing', 'Coughing', 'Is the patient coughing?', 'Listen for a repeated cough.', 0, 2, 'SIGN', 'Yes', 'No', 'Unknown', ''),
  (14, 'Headache', 'Headache', 'Does the patient report a headache?', 'Ask the patient.', 1, 2, 'SYMPTOM', 'Yes', 'No', 'Unknown', ''),
  (15, 'Dizziness', 'Dizziness', 'Does the patient report feeling dizzy?', 'Ask the patient.', 1, 2, 'SYMPTOM', 'Yes', 'No', 'Unknown', ''),
  (16, 'Burning Throat', 'Burning Throat', 'Does the patient report a burning nose or throat?', 'Ask the patient.', 1, 2, 'SYMPTOM', 'Yes', 'No', 'Unknown', '');
INSERT INTO chemmist_question_type VALUES
  (1, 'Multiple choice'),
  (2, 'Yes/No');
INSERT INTO chemmist_flow VALUES
  (1, 1),
  (2, 2),
  (3, 3),
  (4, 4),
  (5, 5),
  (6, 6),
  (7, 7),
  (8, 8),
  (9, 9),
  (10, 10),
  (11, 11),
  (12, 12),
  (13, 13),
  (14, 14),
  (15, 15),
  (16, 16);
INSERT INTO chemmist_answer VALUES
  (101, 1, 'Unconscious', 1),
  (102, 1, 'Alert', 2),
  (103, 1, 'Confused/Lethargic', 3),
  (201, 2, 'Pinpoint', 1),
  (202, 2, 'Normal', 2),
  (203, 2, 'Dilated', 3),
  (301, 3, 'Yes', 1),
  (302, 3, 'No', 2),
  (303, 3, 'Unknown', 3),
  (401, 4, 'Yes', 1),
  (402, 4, 'No', 2),
  (403, 4, 'Unknown', 3),
  (501, 5, 'Yes', 1),
  (502, 5, 'No', 2),
  (503, 5, 'Unknown', 3),
  (601, 6, 'Yes', 1),
  (602, 6, 'No', 2),
  (603, 6, 'Unknown', 3),
  (701, 7, 'Fast', 1),
  (702, 7, 'Normal', 2),
  (703, 7, 'Slow', 3),
  (801, 8, 'Fast', 1),
  (802, 8, 'Normal', 2),
  (803, 8, 'Slow', 3),
  (901, 9, 'Yes', 1),
  (902, 9, 'No', 2),
  (903, 9, 'Unknown', 3),
  (1001, 10, 'Yes', 1),
  (1002, 10, 'No', 2),
  (1003, 10, 'Unknown', 3),
  (1101, 11, 'Red/Flushed', 1),
  (1102, 11, 'Normal', 2),
  (1103, 11, 'Blue/Gray', 3),
  (1201, 12, 'Yes', 1),
  (1202, 12, 'No', 2),
  (1203, 12, 'Unknown', 3),
  (1301, 13, 'Yes', 1),
  (1302, 13, 'No', 2),
  (1303, 13, 'Unknown', 3),
  (1401, 14, 'Yes', 1),
  (1402, 14, 'No', 2),
  (1403, 14, 'Unknown', 3),
  (1501, 15, 'Yes', 1),
  (1502, 15, 'No', 2),
  (1503, 15, 'Unknown', 3),
  (1601, 16, 'Yes', 1),
  (1602, 16, 'No', 2),
  (1603, 16, 'Unknown', 3);
-- a path with constraint answers comes before the unconstrained path of the same question
INSERT INTO chemmist_decision_path VALUES
  (1, 1, 2),
  (2, 2, 3),
  (3, 3, 4),
  (4, 3, 6),
  (5, 4, 5),
  (6, 5, 6);
INSERT INTO chemmist_constraint_answer VALUES
  (3, 102),
  (3, 103);
INSERT INTO chemmist_syndrome VALUES
  (1, 'Knockdown', 'Rapid loss of consciousness.', 'chemmist_knockdown.htm', 1),
  (2, 'Cholinergic (Pesticide)', 'Pinpoint pupils, secretions, seizures.', 'chemmist_cholinergic.htm', 2),
  (3, 'Acute Solvent', 'Confusion and sedation.', 'chemmist_solvent.htm', 3),
  (4, 'Irritant Gas', 'Eye, nose and airway irritation.', 'chemmist_irritant.htm', 4);
INSERT INTO chemmist_rule VALUES
  (1, 'Pinpoint pupils', 2, 0, 8, 0, 0, 7, 0, 0, 10),
  (2, 'Wheezing', 4, 0, 5, 0, 8, 0, 0, 0, 20),
  (3, 'Shortness of breath', 4, 4, 0, 0, 6, 0, 0, 0, 40),
  (4, 'Eye irritation', 4, 0, 0, 3, 9, 0, 0, 0, 15),
  (5, 'Unconscious', 1, 8, 0, 6, 0, 6, 0, 0, 60),
  (6, 'Seizures', 2, 3, 6, 0, 0, 0, 0, 9, 30),
  (7, 'Confused or lethargic', 3, 3, 0, 7, 0, 0, 5, 0, 45);
INSERT INTO chemmist_rule_answer VALUES
  (1, 201),
  (2, 301),
  (3, 401),
  (4, 501),
  (5, 101),
  (6, 601),
  (7, 103);
-- older rule form: question ids and answer texts; question id 1 in a later slot ends the list;
-- confidences on 0-100 (the screen divides them by 10 and shows its scores times 10 in percent)
INSERT INTO chemmist_rules VALUES
  (1, 2, 'Pinpoint', 1, '', 1, '', 1, '', 1, '', 'Pesticide', 0, 0, 80, 0, 20),
  (2, 3, 'Yes', 4, 'Yes', 1, '', 1, '', 1, '', 'Irritant Gas', 90, 0, 20, 0, 30),
  (3, 1, 'Unconscious', 1, '', 1, '', 1, '', 1, '', 'Knockdown', 0, 50, 0, 80, 60),
  (4, 5, 'Yes', 1, '', 1, '', 1, '', 1, '', 'Irritant Gas', 80, 20, 0, 0, 40);
INSERT INTO chemmist_sectorX_breakpoint VALUES
  (25, 1.0),
  (50, 0.75),
  (75, 0.5),
  (101, 0.25);

-- ASPIRE
INSERT INTO aspire_primary_action VALUES
  (1, 'Disrobe', 'Remove clothing as soon as possible.', 1),
  (2, 'Dry Decontamination', 'Blot exposed skin with absorbent material.', 2),
  (3, 'Wet Decontamination', 'Rinse with large amounts of water.', 3);
INSERT INTO aspire_critical_aspect VALUES
  (1, 1, 'Speed', 'aspire_speed'),
  (2, 1, 'Privacy', 'aspire_privacy'),
  (3, 3, 'Water temperature', 'aspire_water');
INSERT INTO aspire_line_type VALUES
  (1, 'bullet'),
  (2, 'heading');
INSERT INTO aspire_line_item VALUES
  (1, 1, 2, 1, 'Before disrobing'),
  (2, 1, 1, 2, 'Remove clothing from head to toe.'),
  (3, 1, 1, 3, 'Bag clothing and label it.'),
  (4, 2, 1, 1, 'Blot, do not rub.'),
  (5, 3, 1, 1, 'Use a low-pressure, high-volume water spray.');
INSERT INTO aspire_note VALUES
  (2, 'Cut off clothing that would be pulled over the head.'),
  (2, 'Avoid touching the outside of clothing.'),
  (5, 'Water should be lukewarm where possible.');
INSERT INTO aspire_htv VALUES
  (1, 3, 16400.0),
  (2, 531, 8.9);
INSERT INTO aspire_logistic_regression VALUES
  (1, 'METAL', 0.0005, 0.06, 4.2, 0.9),
  (2, 'SKIN', 0.0004, 0.05, 4.0, 1.0),
  (3, 'CLOTHING', 0.0003, 0.045, 4.1, 1.1);
INSERT INTO aspire_slider_marker VALUES
  ('VX', 8.9),
  ('Sulfur mustard (HD)', 610.0),
  ('Sarin (GB)', 16400.0),
  ('Water', 23000.0);

-- radiation units
INSERT INTO radiation_unit_type VALUES
  (1, 'Absorbed Dose'),
  (2, 'Dose Equivalent'),
  (3, 'Activity'),
  (4, 'Exposure');
INSERT INTO radiation_unit VALUES
  (1, 1, 'gray', 'Gy'),
  (2, 1, 'rad', 'rad'),
  (3, 2, 'sievert', 'Sv'),
  (4, 2, 'rem', 'rem'),
  (5, 3, 'becquerel', 'Bq'),
  (6, 3, 'curie', 'Ci'),
  (7, 4, 'roentgen', 'R'),
  (8, 4, 'coulomb per kilogram', 'C/kg');
INSERT INTO radiation_unit_conversion VALUES
  (1, 1, 2, 100.0, 0),
  (2, 3, 4, 100.0, 0),
  (3, 6, 5, 37000000000.0, 0),
  (4, 8, 7, 3876.0, 0),
  (5, 1, 3, 1.0, 1);
INSERT INTO radiation_unit_multiple VALUES
  (1, '', '', 1.0),
  (2, 'milli', 'm', 0.001),
  (3, 'micro', 'µ', 1e-06),
  (4, 'kilo', 'k', 1000.0),
  (5, 'mega', 'M', 1000000.0),
  (6, 'giga', 'G', 1000000000.0),
  (7, 'centi', 'c', 0.01);
INSERT INTO radiation_unit_multiple_key VALUES
  (1, 2),
  (1, 3),
  (1, 7),
  (2, 2),
  (3, 2),
  (3, 3),
  (4, 2),
  (5, 4),
  (5, 5),
  (5, 6),
  (6, 2),
  (6, 3),
  (7, 2),
  (8, 2);
INSERT INTO radiation_quality_factor VALUES
  (1, 'X-rays, gamma rays', 1),
  (2, 'Beta particles', 1),
  (3, 'Neutrons', 10),
  (4, 'Alpha particles', 20);
INSERT INTO dose_estimation VALUES
  (1, 10, 100.0),
  (2, 30, 100.0),
  (3, 60, 90.0),
  (4, 120, 70.0),
  (5, 240, 30.0),
  (6, 480, 10.0);

-- flow charts
INSERT INTO flow_chart VALUES
  ('radTriage', 'Radiation Triage', 'Sample triage steps for a radiation incident.', 1, X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A73000000104944415478DA63F8FF6C1A1031402800472609ED9206B7F60000000049454E44AE426082');
INSERT INTO flow_decision VALUES
  (1, 'Is the patient contaminated?', 'Contaminated?'),
  (2, 'Remove clothing and decontaminate.', 'Decontaminate'),
  (3, 'Give medical care.', 'Medical care');
INSERT INTO flow_answer VALUES
  (1, 2, 'Yes', 1),
  (1, 3, 'No', 2),
  (2, 3, 'Done', 1);

-- reference documents and topics (type names are the ReferenceTopicTypeTag names)
INSERT INTO reference_topic_type VALUES
  (1, 'Reference', 'Reference'),
  (2, 'Mapping', 'Mapping Help'),
  (3, 'Chemmist', 'CHEMM-IST Reference');
INSERT INTO reference_document VALUES
  (1, 1, 'Decontamination', 'decon.htm', X'78DA15CC410A80201000C0AF2C9E0AC2A0F3E6A917F481105B744157D1A5F757D7390CA6CD1D14AAA82F2C5EB90AAE9F61732795FA10845C35B1C405349140671964611ABEB44C33AECD219708A387DDDCFF746516B24DA2712F25C220DE'),
  (2, 1, 'Radiation Basics', 'radiation_basics.htm', X'78DAB3C930B20B4A4CC94C2CC9CCCF53704A2CCE4C2EB6D1070ADA14D88564E6A6EA28A464169724E625A72A24E6A528146764A6E6A464E6A5EB29681427E616E4A46ADAE817D8010051E517DC'),
  (3, 2, 'Using the Map', 'map_help.htm', X'78DAB3C930B20B2DCECC4B5728C94855F04D2CB0D1078AD814D88500B9C99945C939A90A99C560C9CCE2FC9CC492CCFC3C85AAFCBC546BB058796A4A3A5C4141517E496A72496659AA4262325CA19E8D7E811D002F812410'),
  (4, 3, 'Knockdown', 'chemmist_knockdown.htm', X'78DAB3C930B2F3CECB4FCE4EC92FCFB3D107F26C0AEC8213730B7252158A2BF3528AF273531552528B938B320B4A32F3F3F46CF40BEC00F7AE12EE'),
  (5, 3, 'Cholinergic (Pesticide)', 'chemmist_cholinergic.htm', X'78DAB3C930B273CEC8CFC9CC4B2D4ACF4CB6D107F26D0AEC8213730B7252158A2BF3528AF273531552528B938B320B4A32F3F3F46CF40BEC001EE713A7'),
  (6, 3, 'Acute Solvent', 'chemmist_solvent.htm', X'78DAB3C930B2734C2E2D495508CECF294BCD2BB1D1078AD814D80527E616E4A42A1457E6A514E5E7A62AA4A416271765169464E6E7E9D9E817D80100400A143D'),
  (7, 3, 'Irritant Gas', 'chemmist_irritant.htm', X'78DAB3C930B2F32C2ACA2C49CC2B51704F2CB6D1070AD814D80527E616E4A42A1457E6A514E5E7A62AA4A416271765169464E6E7E9D9E817D80100296E13C8');
INSERT INTO reference_document_image VALUES
  (1, 1, 'decon_line.png', X'89504E470D0A1A0A0000000D4948445200000004000000020802000000F0CAEA340000000F4944415478DA6360A8F88F40C81C00907A0BB9FCC250210000000049454E44AE426082');
INSERT INTO reference_topic VALUES
  (1, 1, NULL, NULL, 'Response Procedures', 'procedures', 1, 1),
  (2, 1, 1, 1, 'Decontamination', 'decon', 0, 1),
  (3, 1, NULL, 2, 'Radiation Basics', 'radBasics', 0, 2),
  (4, 2, NULL, 3, 'Using the Map', 'mapHelp', 0, 1),
  (5, 3, NULL, NULL, 'Syndromes', 'syndromes', 1, 1),
  (6, 3, 5, 4, 'Knockdown', 'knockdown', 0, 1),
  (7, 3, 5, 5, 'Cholinergic (Pesticide)', 'cholinergic', 0, 2),
  (8, 3, 5, 6, 'Acute Solvent', 'solvent', 0, 3),
  (9, 3, 5, 7, 'Irritant Gas', 'irritant', 0, 4);

-- tools (win_class: the tool classes of Wiser.GuiLayer; Chemmist is routed to its own view)
INSERT INTO tool_launch VALUES
  (1, 'LORVIRA.Wiser.GuiLayer.Controls.Tools.ReferenceViewerTool', NULL, 'reference', 1),
  (2, 'LORVIRA.Wiser.GuiLayer.Controls.Tools.RadiationUnitConverter', NULL, 'radiationUnitConverter', 2),
  (3, 'LORVIRA.Wiser.GuiLayer.Controls.Tools.Aspire', NULL, 'aspire', 3),
  (4, 'LORVIRA.Wiser.GuiLayer.Controls.Tools.ErgTool', NULL, 'erg', 4),
  (5, 'LORVIRA.Wiser.GuiLayer.Controls.Tools.Chemmist', NULL, 'chemmist', 5);
INSERT INTO tool VALUES
  (1, 1, '<ReferenceArgs TopicType="Reference" />'),
  (2, 1, '<ReferenceArgs TopicType="Reference" TopicTitle="Radiation Basics" />'),
  (3, 2, NULL),
  (4, 3, NULL),
  (5, 4, NULL),
  (6, 5, NULL),
  (7, 1, '<ReferenceArgs TopicType="Reference" FileName="decon.htm" />');
INSERT INTO tool_item VALUES
  (1, 'Reference', 'Reference', 'tool_reference', 1, NULL, 1, 1),
  (2, 'Radiation Unit Converter', 'Rad Units', 'tool_rad_units', 3, NULL, 1, 2),
  (3, 'ASPIRE', 'ASPIRE', 'tool_aspire', 4, NULL, 1, 3),
  (4, 'ERG 2016', 'ERG', 'tool_erg', 5, NULL, 1, 4),
  (5, 'CHEMM-IST', 'CHEMM-IST', 'tool_chemmist', 6, NULL, 1, 5),
  (6, 'Radiation', 'Radiation', 'tool_folder', NULL, NULL, 1, 6),
  (7, 'Radiation Basics', 'Rad Basics', 'tool_reference', 2, 6, 1, 1),
  (8, 'Decontamination', 'Decon', 'tool_reference', 7, 6, 1, 2);
INSERT INTO profile_tool_item VALUES
  (1, 1),
  (1, 2),
  (1, 4),
  (1, 5),
  (2, 1),
  (2, 2),
  (2, 3),
  (2, 4),
  (2, 5),
  (2, 6),
  (3, 1),
  (3, 2),
  (3, 5),
  (4, 1),
  (4, 2),
  (4, 3),
  (4, 5),
  (4, 6);

-- reactivity (issue 12): the water group that ReactGroup.WaterGroup looks up (id 100, "Add Water"), and its reaction
INSERT INTO react_group VALUES
  (100, 'Water', 'Not flammable', 'Reacts with water-reactive materials', 'Not toxic', NULL, 0);
INSERT INTO reactivity VALUES
  (4, 1, 100, 'Hydrogen chloride may form.', 'Some strong oxidizers react with water, releasing heat and toxic gas.');
INSERT INTO reactivity_react_hazard VALUES
  (4, 1),
  (4, 2);
INSERT INTO reactivity_react_gas_product VALUES
  (4, 2);

-- help identify (issue 10): Sarin has no rail car or road trailer value, so a transport search keeps it as an unknown
INSERT INTO no_subject VALUES
  (11, 3),
  (12, 3);

-- tools (issue 13): the map help page that Mapping/HelpForm opens (MapHelp.html, Mapping topic type)
INSERT INTO reference_document VALUES
  (8, 2, 'Protective Zone Help', 'MapHelp.html', X'78DA458CBB0A80300C007F255FA0E05C3A3B3A38B9051B68A026C1560B7EBD0F848EC71DE7E2E0A75D0BAD854F82458560A464AE7F84333F47820D0D72D49AA13CC45913165681EB8D71D743C267B2714A803F59BBE2DAFAA0552A4BE85C6FFE0625EA2D80');
